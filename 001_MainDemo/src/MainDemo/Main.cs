/*
 * Runs a calendar demo form where the scheduler, the month calendar and the outlook-style side bar
 * all show the items of one shared event server, and an appointments table mirrors those items for
 * storage. On load the table adapter fills the table, each row becomes an event item with its
 * dates moved toward today, and only then do the server's add, change and delete events start
 * mirroring edits back into rows. Each row is tied to its item by an integer ID kept in the item's
 * UserData. On close the adapter writes every pending row change back to the store. Toolbar and
 * context-menu handlers switch view modes, detail levels and the 2007 or 2010 look, and load or
 * save the server's items as files.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Diagnostics;

using VelneNo.Demo.Common;
using VelneNo.Scheduler;
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Editors;
using VelneNo.Scheduler.OutlookBar;
using VelneNo.Scheduler.Server;
using VelneNo.Scheduler.Calendar;

namespace MainDemo
{
  public class Main : System.Windows.Forms.Form
  {
    /// <summary>
    /// Two folders above the executable's folder; used only as the starting folder of the open and
    /// save file dialogs.
    /// </summary>
    string dir = Application.StartupPath + @"\..\..\";
    /// <summary>
    /// Panel and toolbar colour for the 2007 look; outlook2010Color plays the same role for the
    /// 2010 look in SetOutlookLook.
    /// </summary>
    Color outlook2007Color = Color.FromArgb(227, 239, 255);
    Color outlook2010Color = SystemColors.Control;

    #region Visual components

    /// <summary>
    /// Scheduler view bound to srv in InitializeComponent; its View, Selection and display options
    /// are what the toolbar and menu handlers change.
    /// </summary>
    private VelneNo.Scheduler.Scheduler sched;
    /// <summary>
    /// Last ID handed out; AddDataItem increments it before use, and LoadData resets it to the
    /// largest stored ID, so stored IDs 3 and 7 make the next new item get 8.
    /// </summary>
    private int appointmentID = 0;

    /// <summary>
    /// Created once in Main_Load and reused by every Go to Date request.
    /// </summary>
    private GotoDateDlg gotoDateDlg;

    private System.Windows.Forms.Panel pnlBottom;
    private System.Windows.Forms.ImageList imBigItem;
    private System.Windows.Forms.ImageList imlItem;
    private AppointmentsDataSet appointmentsDataSet1;
    private MainDemo.AppointmentsDataSetTableAdapters.AppointmentsTableAdapter adapter;
    /// <summary>
    /// Single event store shared by sched and calendar1; its items are the live data, while the
    /// appointments table is the persisted copy.
    /// </summary>
    private VelneNo.Scheduler.Server.EventServer srv;
    private System.Windows.Forms.OpenFileDialog openFileDialog1;
    private System.Windows.Forms.SaveFileDialog saveFileDialog1;
    private System.Windows.Forms.ContextMenuStrip cmAppointments;
    private System.Windows.Forms.ToolStripMenuItem miAddAppointment;
    private System.Windows.Forms.ToolStripMenuItem miAddAllDayAppointment;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripMenuItem miAddRecurringAppointment;
    private System.Windows.Forms.ToolStripMenuItem miAddRecurringAllDayAppointment;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private System.Windows.Forms.ToolStripMenuItem miToday;
    private System.Windows.Forms.ToolStripMenuItem miGotoDate;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
    private System.Windows.Forms.ToolStripMenuItem miLoadData;
    private System.Windows.Forms.ToolStripMenuItem miSaveData;
    private System.Windows.Forms.ToolStrip toolStrip1;
    private System.Windows.Forms.Panel pnOutbar;
    private System.Windows.Forms.ToolStripButton tsbDay;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
    private System.Windows.Forms.ToolStripDropDownButton tsbLook;
    private System.Windows.Forms.ToolStripMenuItem outlook2007ToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem outlook2010ToolStripMenuItem;
    private System.Windows.Forms.Panel pnScheduler;
    private VelneNo.Scheduler.OutlookBar.OutlookBar outlookBar1;
    private VelneNo.Scheduler.OutlookBar.OutlookBarGroup outlookBarGroup1;
    private VelneNo.Scheduler.OutlookBar.OutlookBarSection outlookBarSection1;
    private VelneNo.Scheduler.Calendar.Calendar calendar1;
    private VelneNo.Scheduler.OutlookBar.OutlookBarGroup outlookBarGroup2;
    private VelneNo.Scheduler.OutlookBar.OutlookBarSection outlookBarSection2;
    private System.Windows.Forms.TreeView tvFavoriteFolders;
    private VelneNo.Scheduler.OutlookBar.OutlookBarSection outlookBarSection3;
    private System.Windows.Forms.TreeView tvMailFolders;
    private VelneNo.Scheduler.OutlookBar.OutlookBarGroup outlookBarGroup3;
    private VelneNo.Scheduler.OutlookBar.OutlookBarSection outlookBarSection4;
    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label laAdress;
    private System.Windows.Forms.Label laMailTo;
    private System.Windows.Forms.Panel pnlRight;
    private System.Windows.Forms.ToolStripSplitButton tsbWeek;
    private System.Windows.Forms.ToolStripMenuItem workWeekToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem fullWeekToolStripMenuItem;
    private System.Windows.Forms.ToolStripSplitButton tsbMonth;
    private System.Windows.Forms.ToolStripMenuItem minimumDetailsToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem fullDetailsToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
    private System.Windows.Forms.ToolStripSplitButton tsbNewAppointment;
    private System.Windows.Forms.ToolStripMenuItem appointmentToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem recurringItemToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem allDayEventToolStripMenuItem;
    private System.Windows.Forms.Panel pnlLeft;
    private System.Windows.Forms.Splitter splitter1;
    private System.Windows.Forms.Panel pnlTop;
    private System.Windows.Forms.ImageList imageList1;
    private System.ComponentModel.IContainer components = null;

    #endregion

    public Main()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();

    }

    /// <summary>
    /// Scans every row and keeps the largest AppointmentID; an empty table gives 0, and since the
    /// scan starts at 0 negative IDs never raise the result.
    /// </summary>
    private int GetMaxAppointmentID()
    {
      int result = 0;
      for (int i = 0; i < appointmentsDataSet1.Appointments.Count; i++)
        result = Math.Max(result, appointmentsDataSet1.Appointments[i].AppointmentID);
      return result;
    }

    /// <summary>
    /// Maps an item back to its row through the int AppointmentID stored in UserData; an item
    /// without UserData searches for -1, and a missing key gives a null row, which callers skip.
    /// </summary>
    private AppointmentsDataSet.AppointmentsRow FindRow(IEventItem item)
    {
      if (item != null)
      {
        // The cast expects UserData to hold a boxed int; any other type there throws
        // InvalidCastException.
        int id = (item.UserData != null ? (int)item.UserData : -1);
        return appointmentsDataSet1.Appointments.FindByAppointmentID(id);
      }
      else
        return null;
    }

    /// <summary>
    /// Gives the item a fresh ID, then appends a row holding every item field so later changes can
    /// find it through FindRow.
    /// </summary>
    private void AddDataItem(IEventItem item)
    {
      // Increment before use, so IDs stay above every stored one only if appointmentID was set
      // from GetMaxAppointmentID first.
      appointmentID++;
      int id = appointmentID;
      item.UserData = id;
      // Advance is saved in whole minutes, so a 90-second advance is stored as 1, and SnoozeTime
      // is saved as its raw ticks; LoadAppointments reverses both.
      AppointmentsDataSet.AppointmentsRow row =
        appointmentsDataSet1.Appointments.AddAppointmentsRow(
          item.Text, item.Location, item.Description, item.Start, item.Finish,
          (int)item.Kind, (int)item.Label, (int)item.Recurrence.RecurrenceType,
          (int)item.Recurrence.Range, item.Recurrence.Count, item.AlarmInfo.Enabled,
          (int)item.AlarmInfo.Advance.TotalMinutes, item.AlarmInfo.SnoozeTime.Ticks,
          item.AlarmInfo.PlaySound, item.AlarmInfo.SoundPath, item.Recurrence.DayOfMonth,
          (int)item.Recurrence.DaysOfWeek, item.Recurrence.Instance, item.Recurrence.Interval,
          item.Recurrence.MaxDate, item.Recurrence.MonthOfYear, item.Recurrence.Id);
      // The generated add call takes no ID argument, so the key is set afterwards to the same
      // value placed in UserData.
      row.AppointmentID = id;
    }

    /// <summary>
    /// Copies every item field onto the existing row, marking it modified for the next adapter
    /// update; an item with no matching row is ignored.
    /// </summary>
    private void EditDataItem(IEventItem item)
    {
      AppointmentsDataSet.AppointmentsRow row = FindRow(item);
      if (row != null)
      {
        row.Advance = (int)item.AlarmInfo.Advance.TotalMinutes;
        row.SnoozeInterval = item.AlarmInfo.SnoozeTime.Ticks;
        row.AlarmEnabled = item.AlarmInfo.Enabled;
        row.PlaySound = item.AlarmInfo.PlaySound;
        row.SoundPath = item.AlarmInfo.SoundPath;
        row.Description = item.Description;
        row.Start = item.Start;
        row.End = item.Finish;
        row.Kind = (int)item.Kind;
        row.Label = (int)item.Label;
        row.RecurrenceCount = item.Recurrence.Count;
        row.RecurrenceRange = (int)item.Recurrence.Range;
        row.RecurrenceType = (int)item.Recurrence.RecurrenceType;
        row.DayOfMonth = item.Recurrence.DayOfMonth;
        row.DaysOfWeek = (int)item.Recurrence.DaysOfWeek;
        row.Instance = item.Recurrence.Instance;
        row.Interval = item.Recurrence.Interval;
        row.MaxDate = item.Recurrence.MaxDate;
        row.MonthOfYear = item.Recurrence.MonthOfYear;
        row.RecurrenceId = item.Recurrence.Id;
        row.Location = item.Location;
        row.Subject = item.Text;
      }
    }

    /// <summary>
    /// Items with no matching row are ignored; a row added since the last fill disappears outright,
    /// others stay marked deleted until the adapter update.
    /// </summary>
    private void DeleteDataItem(IEventItem item)
    {
      AppointmentsDataSet.AppointmentsRow row = FindRow(item);
      if (row != null) row.Delete();
    }

    /// <summary>
    /// Builds one server item per row, shifting all dates by the same number of days so the
    /// earliest appointment lands near today.
    /// </summary>
    private void LoadAppointments()
    {
      int dayOffset = 0;
      // Starting from now means only earlier rows lower min, so dayOffset is never negative and
      // future-only data stay where they are.
      DateTime min = DateTime.Now;
      foreach (AppointmentsDataSet.AppointmentsRow row in appointmentsDataSet1.Appointments)
        min = min <= row.Start ? min : row.Start;
      //Shift data  
      dayOffset = DateTime.Now.Subtract(min).Days;
      for (int i = 0; i < appointmentsDataSet1.Appointments.Count; i++)
      {
        AppointmentsDataSet.AppointmentsRow row = appointmentsDataSet1.Appointments[i];
        IEventItem item = new EventItem(srv);
        item.AlarmInfo.Advance = TimeSpan.FromMinutes(row.Advance);
        // Rebuilds the DateTime whose ticks AddDataItem stored, since adding ticks to
        // DateTime.MinValue yields exactly that tick count.
        item.AlarmInfo.SnoozeTime = DateTime.MinValue.Subtract(-TimeSpan.FromTicks(row.SnoozeInterval));
        item.AlarmInfo.Enabled = row.AlarmEnabled;
        item.AlarmInfo.PlaySound = row.PlaySound;
        item.AlarmInfo.SoundPath = row.SoundPath;
        item.Description = row.Description;
        item.Start = row.Start.AddDays(dayOffset);
        item.Finish = row.End.AddDays(dayOffset);
        // Writes the shifted dates back so the saved rows keep the shift and the next run's offset
        // starts from them.
        row.Start = item.Start;
        row.End = item.Finish;
        item.Kind = (ItemKind)row.Kind;
        item.Label = (ItemLabel)row.Label;
        item.Recurrence.Count = row.RecurrenceCount;
        item.Recurrence.Range = (RecurrenceRange)row.RecurrenceRange;
        item.Recurrence.RecurrenceType = (RecurrenceType)row.RecurrenceType;
        item.Recurrence.DayOfMonth = row.DayOfMonth;
        item.Recurrence.DaysOfWeek = (WeekDay)row.DaysOfWeek;
        item.Recurrence.Instance = row.Instance;
        item.Recurrence.Interval = row.Interval;
        item.Recurrence.MaxDate = row.MaxDate;
        item.Recurrence.MonthOfYear = row.MonthOfYear;
        item.Recurrence.Id = row.RecurrenceId;
        item.Text = row.Subject;
        item.Location = row.Location;
        // Links the item to its row by ID for FindRow.
        item.UserData = row.AppointmentID;
        // Handlers for ItemAdded are attached only after LoadData, so adding here does not append
        // a second copy of the row.
        srv.Add(item);
        //Keep the stored series Id that its changed and deleted occurrences name; older data have none
        if (row.RecurrenceId != 0) item.Recurrence.Id = row.RecurrenceId;
        // Stores whatever Id the item holds after Add, so a row saved with 0 takes the item's
        // current Id.
        row.RecurrenceId = item.Recurrence.Id;
      }
    }

    /// <summary>
    /// Replaces the whole table with the server's current items, each getting a new ID from the
    /// running counter.
    /// </summary>
    private void SaveAppointments()
    {
      // Select() returns a detached array of rows; deleting rows added since the fill removes them
      // from the table, which would break enumeration of the live table.
      foreach (AppointmentsDataSet.AppointmentsRow row in appointmentsDataSet1.Appointments.Select())
        row.Delete();
      foreach (IEventItem item in srv.Items)
        AddDataItem(item);
    }

    /// <summary>
    /// Order matters: rows must be filled before conversion, and the ID counter must follow the
    /// loaded rows so new items get unused IDs.
    /// </summary>
    private void LoadData(IEventServer server)
    {
      adapter.Fill(appointmentsDataSet1.Appointments);
      LoadAppointments();
      appointmentID = GetMaxAppointmentID();
    }

    /// <summary>
    /// Sends every added, changed and deleted row to the store through the adapter.
    /// </summary>
    private void SaveData(IEventServer server)
    {
      adapter.Update(appointmentsDataSet1.Appointments);
    }

    /// <summary>
    /// Keeps the table in step with the server; notify reasons other than add, modify and delete
    /// change nothing.
    /// </summary>
    private void UpdateItem(object sender, EventNotifyEventArgs e)
    {
      switch (e.Reason)
      {
        case NotifyReason.Add: AddDataItem(e.Item); break;
        case NotifyReason.Modify: EditDataItem(e.Item); break;
        case NotifyReason.Delete: DeleteDataItem(e.Item); break;
      }
    }

    /// <summary>
    /// Loads data before subscribing to server events so the initial adds are not mirrored as new
    /// rows.
    /// </summary>
    private void Main_Load(object sender, System.EventArgs e)
    {
      openFileDialog1.InitialDirectory = dir;
      saveFileDialog1.InitialDirectory = dir;

      gotoDateDlg = new GotoDateDlg();

      tvMailFolders.ExpandAll();
      tvFavoriteFolders.ExpandAll();

      // Empties the table before filling, so a repeated fill does not duplicate rows.
      adapter.ClearBeforeFill = true;
      LoadData(srv);

      srv.ItemAdded += new EventHandler<EventNotifyEventArgs>(UpdateItem);
      srv.ItemChanged += new EventHandler<EventNotifyEventArgs>(UpdateItem);
      srv.ItemDeleted += new EventHandler<EventNotifyEventArgs>(UpdateItem);

      sched.Selection.HideSelection = false;

      tvFavoriteFolders.BackColor = Color.FromArgb(232, 236, 240);
      tvMailFolders.BackColor = Color.FromArgb(232, 236, 240);
      outlookBarSection4.BackColor = Color.FromArgb(232, 236, 240);
      pictureBox1.BackColor = Color.FromArgb(232, 236, 240);

      // Bitmap.MakeTransparent with no argument clears the colour of the image's bottom-left
      // pixel.
      if (pictureBox1.Image is Bitmap)
        (pictureBox1.Image as Bitmap).MakeTransparent();
      
      // Replaces the fixed design-time start date so the view opens on the current date.
      sched.StartDate = DateTime.Now;
    }

    private void tsbNewAppointment_ButtonClick(object sender, System.EventArgs e)
    {
      // The handlers pass the first flag as true only for all-day entries and the second only for
      // recurring ones; this button makes a plain appointment.
      sched.View.OnAddItem(false, false);
    }

    private void appointmentToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
      sched.View.OnAddItem(false, false);
    }

    private void allDayEventToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
      sched.View.OnAddItem(true, false);
    }

    private void recurringItemToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
      sched.View.OnAddItem(false, true);
    }

    /// <summary>
    /// Only the two non-recurring add items depend on CanAddItem; the recurring ones stay enabled
    /// whenever the menu opens.
    /// </summary>
    private void cmAppointments_Opening(object sender, System.ComponentModel.CancelEventArgs e)
    {
      bool addItem = sched.CanAddItem();
      miAddAppointment.Enabled = addItem;
      miAddAllDayAppointment.Enabled = addItem;
    }

    private void miAddRecurringAppointment_Click(object sender, System.EventArgs e)
    {
      sched.View.OnAddItem(false, true);
    }

    private void miAddRecurringAllDayAppointment_Click(object sender, System.EventArgs e)
    {
      sched.View.OnAddItem(true, true);
    }

    private void miToday_Click(object sender, System.EventArgs e)
    {
      // Selects today before moving the view, so today is both shown and selected.
      sched.View.Selection.SelectDates(DateTime.Now, DateTime.Now);
      sched.View.StartDate = DateTime.Now;
    }

    private void miGotoDate_Click(object sender, System.EventArgs e)
    {
      DateTime Date = DateTime.Now;
      ViewMode viewMode = sched.ViewMode;
      // Date and viewMode go in as now and the current mode; the dialog's returned values are
      // applied only when it closes with OK.
      if (gotoDateDlg.Execute(sched.ViewMode, ref Date, ref viewMode) == DialogResult.OK)
      {
        sched.ViewMode = viewMode;
        sched.View.Selection.SelectDates(Date, Date);
        sched.View.StartDate = Date;
      }
    }

    /// <summary>
    /// Writes the server's items straight to the chosen file; the appointments table is left as it
    /// is.
    /// </summary>
    private void SaveDataToXml()
    {
      if (saveFileDialog1.ShowDialog() == DialogResult.OK)
        srv.SaveFile(saveFileDialog1.FileName);
    }
    
    /// <summary>
    /// After the file replaces the server's items, the table is rebuilt from them so the adapter
    /// update on close stores the loaded data.
    /// </summary>
    private void LoadDataFromXml()
    {
      if (openFileDialog1.ShowDialog() == DialogResult.OK)
      {
        srv.LoadFile(openFileDialog1.FileName);
        SaveAppointments();
      }
    }

    private void miLoadData_Click(object sender, System.EventArgs e)
    {
      LoadDataFromXml();
    }

    private void miSaveData_Click(object sender, System.EventArgs e)
    {
      SaveDataToXml();
    }

    /// <summary>
    /// Marks the link as visited, then asks the shell to open the label text; any failure to start
    /// it is swallowed so a click never throws.
    /// </summary>
    private void laAdress_Click(object sender, System.EventArgs e)
    {
      laAdress.ForeColor = Color.Purple;
      try
      {
        Process.Start(laAdress.Text);
      }
      catch { }
    }

    private void laMailTo_Click(object sender, System.EventArgs e)
    {
      laMailTo.ForeColor = Color.Purple;
      try
      {
        Process.Start(laMailTo.Text);
      }
      catch { }
    }

    private void outlookBarGroup1_TextChanged(object sender, System.EventArgs e)
    {
      calendar1.Invalidate();
    }

    /// <summary>
    /// Repaints the owning group so a renamed section header is drawn; senders that are not
    /// sections, or have no group, are ignored.
    /// </summary>
    private void outlookBarSection1_TextChanged(object sender, System.EventArgs e)
    {
      IOutlookBarSection section = sender as IOutlookBarSection;
      if (section != null && section.Group != null)
        section.Group.Invalidate();
    }

    private void tsbDay_Click(object sender, System.EventArgs e)
    {
      sched.ViewMode = ViewMode.Day;
    }

    private void workWeekToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
      sched.ViewMode = ViewMode.WorkWeek;
    }

    private void fullWeekToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
      sched.ViewMode = ViewMode.Week;
    }

    private void tsbWeek_ButtonClick(object sender, System.EventArgs e)
    {
      sched.ViewMode = ViewMode.Week;
    }

    /// <summary>
    /// Clears the time-appointment flag on both the month view and the scheduler before switching
    /// to month mode; fullDetails sets the same flag on both.
    /// </summary>
    private void minimumDetailsToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
      sched.MonthView.DisplayOptions &= ~DisplayOptions.DisplayTimeAppointments;
      sched.DisplayOptions &= ~DisplayOptions.DisplayTimeAppointments;
      sched.ViewMode = ViewMode.Month;
    }

    private void fullDetailsToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
      sched.MonthView.DisplayOptions |= DisplayOptions.DisplayTimeAppointments;
      sched.DisplayOptions |= DisplayOptions.DisplayTimeAppointments;
      sched.ViewMode = ViewMode.Month;
    }

    /// <summary>
    /// Both checks come from the month view's flag alone, so exactly one of the two items is
    /// checked.
    /// </summary>
    private void tsbMonth_DropDownOpening(object sender, System.EventArgs e)
    {
      minimumDetailsToolStripMenuItem.Checked = (sched.MonthView.DisplayOptions & DisplayOptions.DisplayTimeAppointments) == 0;
      fullDetailsToolStripMenuItem.Checked = (sched.MonthView.DisplayOptions & DisplayOptions.DisplayTimeAppointments) != 0; 
    }

    private void tsbMonth_ButtonClick(object sender, System.EventArgs e)
    {
      sched.ViewMode = ViewMode.Month;
    }

    /// <summary>
    /// Any mode but WorkWeek, including Day and Month, shows Full Week as checked.
    /// </summary>
    private void tsbWeek_DropDownOpening(object sender, System.EventArgs e)
    {
      workWeekToolStripMenuItem.Checked = sched.ViewMode == ViewMode.WorkWeek;
      fullWeekToolStripMenuItem.Checked = sched.ViewMode != ViewMode.WorkWeek;
    }

    /// <summary>
    /// Applies one look to the scheduler, side bar and calendar, then recolours the surrounding
    /// panels to match it.
    /// </summary>
    private void SetOutlookLook(ControlViewLook look)
    {
      sched.Look = look;      
      outlookBar1.Look = look;
      calendar1.Look = look;

      switch (look)
      {
        case ControlViewLook.Office2007:
          // Both look items toggle themselves on click, so the other item is unchecked here to
          // keep a single choice checked.
          outlook2010ToolStripMenuItem.Checked = false;               
          tvFavoriteFolders.BackColor = SystemColors.Window;
          tvMailFolders.BackColor = SystemColors.Window;
          outlookBarSection4.BackColor = SystemColors.Window;
          pictureBox1.BackColor = SystemColors.Window;
          pnlRight.BackColor = outlook2007Color;
          pnlLeft.BackColor = outlook2007Color;
          pnlTop.BackColor = outlook2007Color;
          pnlBottom.BackColor = outlook2007Color;
          toolStrip1.BackColor = outlook2007Color;
          splitter1.BackColor = outlook2007Color;
          break;
        case ControlViewLook.Office2010:
          outlook2007ToolStripMenuItem.Checked = false;          
          tvFavoriteFolders.BackColor = Color.FromArgb(232, 236, 240);
          tvMailFolders.BackColor = Color.FromArgb(232, 236, 240);
          outlookBarSection4.BackColor = Color.FromArgb(232, 236, 240);
          pictureBox1.BackColor = Color.FromArgb(232, 236, 240);
          toolStrip1.BackColor = Color.FromArgb(232, 236, 240);
          pnlRight.BackColor = outlook2010Color;
          pnlLeft.BackColor = outlook2010Color;
          pnlTop.BackColor = outlook2010Color;
          pnlBottom.BackColor = outlook2010Color;
          toolStrip1.BackColor = outlook2010Color;
          splitter1.BackColor = outlook2010Color;
          break;
      }
      // The top and bottom panels paint a gradient only in the 2010 look, so they must repaint
      // after every look change.
      pnlTop.Invalidate();
      pnlBottom.Invalidate();
    }    

    private void outlook2007ToolStripMenuItem_Click(object sender, EventArgs e)
    {      
      SetOutlookLook(ControlViewLook.Office2007);
    }
    
    private void outlook2010ToolStripMenuItem_Click(object sender, EventArgs e)
    {      
      SetOutlookLook(ControlViewLook.Office2010);
    }

    /// <summary>
    /// In the 2010 look, fills the strip with a top-to-bottom fade from white to grey; other looks
    /// show its BackColor.
    /// </summary>
    private void pnlTop_Paint(object sender, PaintEventArgs e)
    {
      // A zero-sized clip rectangle cannot define a gradient brush, so painting stops there.
      if (e.ClipRectangle.IsEmpty)
        return;

      if (sched.Look != ControlViewLook.Office2010)
        return;

      using (Brush brush = new LinearGradientBrush(
        e.ClipRectangle, Color.White, Color.FromArgb(232, 236, 240), 90))
        e.Graphics.FillRectangle(brush, e.Graphics.ClipBounds);
    }

    /// <summary>
    /// The mirror of pnlTop_Paint: fades from grey at the top to white at the bottom, also only in
    /// the 2010 look.
    /// </summary>
    private void pnlBottom_Paint(object sender, PaintEventArgs e)
    {
      if (e.ClipRectangle.IsEmpty)
        return;

      if (sched.Look != ControlViewLook.Office2010)
        return;

      using (Brush brush = new LinearGradientBrush(
        e.ClipRectangle, Color.FromArgb(232, 236, 240), Color.White, 90))
        e.Graphics.FillRectangle(brush, e.Graphics.ClipBounds);
    }

    /// <summary>
    /// Persists every row change made during the session, including the date shift from loading.
    /// </summary>
    private void Main_FormClosed(object sender, FormClosedEventArgs e)
    {
      SaveData(srv);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Designer setup; besides layout it points sched and calendar1 at the same srv, links sched to
    /// calendar1, attaches cmAppointments to sched, and wires every handler above.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
      System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Incoming", 4, 4);
      System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Sended", 7, 7);
      System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Incoming", 4, 4);
      System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("Outgoing", 5, 5);
      System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("Undesirable mail", 6, 6);
      System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("Sended", 7, 7);
      System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("Deleted", 8, 8);
      System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("Drafts", 9, 9);
      System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode("Search folders", 10, 10);
      System.Windows.Forms.TreeNode treeNode10 = new System.Windows.Forms.TreeNode("Local Folders", 3, 3, new System.Windows.Forms.TreeNode[] {
            treeNode3,
            treeNode4,
            treeNode5,
            treeNode6,
            treeNode7,
            treeNode8,
            treeNode9});
      VelneNo.Scheduler.EventImages eventImages1 = new VelneNo.Scheduler.EventImages();
      this.imlItem = new System.Windows.Forms.ImageList(this.components);
      this.cmAppointments = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.miAddAppointment = new System.Windows.Forms.ToolStripMenuItem();
      this.miAddAllDayAppointment = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.miAddRecurringAppointment = new System.Windows.Forms.ToolStripMenuItem();
      this.miAddRecurringAllDayAppointment = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.miToday = new System.Windows.Forms.ToolStripMenuItem();
      this.miGotoDate = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
      this.miLoadData = new System.Windows.Forms.ToolStripMenuItem();
      this.miSaveData = new System.Windows.Forms.ToolStripMenuItem();
      this.imBigItem = new System.Windows.Forms.ImageList(this.components);
      this.pnlBottom = new System.Windows.Forms.Panel();
      this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
      this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
      this.toolStrip1 = new System.Windows.Forms.ToolStrip();
      this.tsbNewAppointment = new System.Windows.Forms.ToolStripSplitButton();
      this.appointmentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.allDayEventToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.recurringItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
      this.tsbDay = new System.Windows.Forms.ToolStripButton();
      this.tsbWeek = new System.Windows.Forms.ToolStripSplitButton();
      this.workWeekToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.fullWeekToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.tsbMonth = new System.Windows.Forms.ToolStripSplitButton();
      this.minimumDetailsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.fullDetailsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
      this.tsbLook = new System.Windows.Forms.ToolStripDropDownButton();
      this.outlook2007ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.outlook2010ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.pnOutbar = new System.Windows.Forms.Panel();
      this.outlookBar1 = new VelneNo.Scheduler.OutlookBar.OutlookBar();
      this.outlookBarGroup1 = new VelneNo.Scheduler.OutlookBar.OutlookBarGroup(this.components);
      this.outlookBarSection1 = new VelneNo.Scheduler.OutlookBar.OutlookBarSection(this.components);
      this.calendar1 = new VelneNo.Scheduler.Calendar.Calendar();
      this.srv = new VelneNo.Scheduler.Server.EventServer(this.components);
      this.outlookBarGroup2 = new VelneNo.Scheduler.OutlookBar.OutlookBarGroup(this.components);
      this.outlookBarSection2 = new VelneNo.Scheduler.OutlookBar.OutlookBarSection(this.components);
      this.tvFavoriteFolders = new System.Windows.Forms.TreeView();
      this.outlookBarSection3 = new VelneNo.Scheduler.OutlookBar.OutlookBarSection(this.components);
      this.tvMailFolders = new System.Windows.Forms.TreeView();
      this.outlookBarGroup3 = new VelneNo.Scheduler.OutlookBar.OutlookBarGroup(this.components);
      this.outlookBarSection4 = new VelneNo.Scheduler.OutlookBar.OutlookBarSection(this.components);
      this.pictureBox1 = new System.Windows.Forms.PictureBox();
      this.label2 = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.laAdress = new System.Windows.Forms.Label();
      this.laMailTo = new System.Windows.Forms.Label();
      this.pnScheduler = new System.Windows.Forms.Panel();
      this.pnlRight = new System.Windows.Forms.Panel();
      this.sched = new VelneNo.Scheduler.Scheduler();
      this.pnlLeft = new System.Windows.Forms.Panel();
      this.splitter1 = new System.Windows.Forms.Splitter();
      this.pnlTop = new System.Windows.Forms.Panel();
      this.imageList1 = new System.Windows.Forms.ImageList(this.components);
      this.appointmentsDataSet1 = new AppointmentsDataSet();
      this.adapter = new MainDemo.AppointmentsDataSetTableAdapters.AppointmentsTableAdapter();
      this.cmAppointments.SuspendLayout();
      this.toolStrip1.SuspendLayout();
      this.pnOutbar.SuspendLayout();
      this.outlookBar1.SuspendLayout();
      this.outlookBarGroup1.SuspendLayout();
      this.outlookBarSection1.SuspendLayout();
      this.outlookBarGroup2.SuspendLayout();
      this.outlookBarSection2.SuspendLayout();
      this.outlookBarSection3.SuspendLayout();
      this.outlookBarGroup3.SuspendLayout();
      this.outlookBarSection4.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
      this.pnScheduler.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.appointmentsDataSet1)).BeginInit();
      this.SuspendLayout();
      // 
      // imlItem
      // 
      this.imlItem.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlItem.ImageStream")));
      this.imlItem.TransparentColor = System.Drawing.Color.Magenta;
      this.imlItem.Images.SetKeyName(0, "mail_16x16.bmp");
      this.imlItem.Images.SetKeyName(1, "calendar_16x16.bmp");
      this.imlItem.Images.SetKeyName(2, "contacts_16x16.bmp");
      this.imlItem.Images.SetKeyName(3, "localfolders_16x16.bmp");
      this.imlItem.Images.SetKeyName(4, "incoming_16x16.bmp");
      this.imlItem.Images.SetKeyName(5, "outgoing_16x16.bmp");
      this.imlItem.Images.SetKeyName(6, "undesirable_16x16.bmp");
      this.imlItem.Images.SetKeyName(7, "sended_16x16.bmp");
      this.imlItem.Images.SetKeyName(8, "deleted_16x16.bmp");
      this.imlItem.Images.SetKeyName(9, "drafts_16x16.bmp");
      this.imlItem.Images.SetKeyName(10, "searchfolders_16x16.bmp");
      // 
      // cmAppointments
      // 
      this.cmAppointments.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miAddAppointment,
            this.miAddAllDayAppointment,
            this.toolStripSeparator1,
            this.miAddRecurringAppointment,
            this.miAddRecurringAllDayAppointment,
            this.toolStripSeparator2,
            this.miToday,
            this.miGotoDate,
            this.toolStripSeparator3,
            this.miLoadData,
            this.miSaveData});
      this.cmAppointments.Name = "cmAppointments";
      this.cmAppointments.Size = new System.Drawing.Size(267, 198);
      this.cmAppointments.Opening += new System.ComponentModel.CancelEventHandler(this.cmAppointments_Opening);
      // 
      // miAddAppointment
      // 
      this.miAddAppointment.Name = "miAddAppointment";
      this.miAddAppointment.Size = new System.Drawing.Size(266, 22);
      this.miAddAppointment.Text = "&New Appointment";
      this.miAddAppointment.Click += new System.EventHandler(this.appointmentToolStripMenuItem_Click);
      // 
      // miAddAllDayAppointment
      // 
      this.miAddAllDayAppointment.Name = "miAddAllDayAppointment";
      this.miAddAllDayAppointment.Size = new System.Drawing.Size(266, 22);
      this.miAddAllDayAppointment.Text = "New All Day Appointment";
      this.miAddAllDayAppointment.Click += new System.EventHandler(this.allDayEventToolStripMenuItem_Click);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Size = new System.Drawing.Size(263, 6);
      // 
      // miAddRecurringAppointment
      // 
      this.miAddRecurringAppointment.Name = "miAddRecurringAppointment";
      this.miAddRecurringAppointment.Size = new System.Drawing.Size(266, 22);
      this.miAddRecurringAppointment.Text = "New Recurring Appointment";
      this.miAddRecurringAppointment.Click += new System.EventHandler(this.miAddRecurringAppointment_Click);
      // 
      // miAddRecurringAllDayAppointment
      // 
      this.miAddRecurringAllDayAppointment.Name = "miAddRecurringAllDayAppointment";
      this.miAddRecurringAllDayAppointment.Size = new System.Drawing.Size(266, 22);
      this.miAddRecurringAllDayAppointment.Text = "New Recurring All Day Appointment";
      this.miAddRecurringAllDayAppointment.Click += new System.EventHandler(this.miAddRecurringAllDayAppointment_Click);
      // 
      // toolStripSeparator2
      // 
      this.toolStripSeparator2.Name = "toolStripSeparator2";
      this.toolStripSeparator2.Size = new System.Drawing.Size(263, 6);
      // 
      // miToday
      // 
      this.miToday.Name = "miToday";
      this.miToday.Size = new System.Drawing.Size(266, 22);
      this.miToday.Text = "T&oday";
      this.miToday.Click += new System.EventHandler(this.miToday_Click);
      // 
      // miGotoDate
      // 
      this.miGotoDate.Name = "miGotoDate";
      this.miGotoDate.Size = new System.Drawing.Size(266, 22);
      this.miGotoDate.Text = "Go &to Date...";
      this.miGotoDate.Click += new System.EventHandler(this.miGotoDate_Click);
      // 
      // toolStripSeparator3
      // 
      this.toolStripSeparator3.Name = "toolStripSeparator3";
      this.toolStripSeparator3.Size = new System.Drawing.Size(263, 6);
      // 
      // miLoadData
      // 
      this.miLoadData.Name = "miLoadData";
      this.miLoadData.Size = new System.Drawing.Size(266, 22);
      this.miLoadData.Text = "Load...";
      this.miLoadData.Click += new System.EventHandler(this.miLoadData_Click);
      // 
      // miSaveData
      // 
      this.miSaveData.Name = "miSaveData";
      this.miSaveData.Size = new System.Drawing.Size(266, 22);
      this.miSaveData.Text = "Save...";
      this.miSaveData.Click += new System.EventHandler(this.miSaveData_Click);
      // 
      // imBigItem
      // 
      this.imBigItem.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imBigItem.ImageStream")));
      this.imBigItem.TransparentColor = System.Drawing.Color.Magenta;
      this.imBigItem.Images.SetKeyName(0, "mail_24x24.bmp");
      this.imBigItem.Images.SetKeyName(1, "calendar_24x24.bmp");
      this.imBigItem.Images.SetKeyName(2, "contacts_24x24.bmp");
      // 
      // pnlBottom
      // 
      this.pnlBottom.BackColor = System.Drawing.Color.FromArgb(227, 239, 255);
      this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.pnlBottom.Location = new System.Drawing.Point(4, 587);
      this.pnlBottom.Name = "pnlBottom";
      this.pnlBottom.Size = new System.Drawing.Size(910, 4);
      this.pnlBottom.TabIndex = 16;
      this.pnlBottom.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlBottom_Paint);
      // 
      // openFileDialog1
      // 
      this.openFileDialog1.FileName = "openFileDialog1";
      this.openFileDialog1.Filter = "txt files (*.txt)|*.txt|xml files (*.xml)|*.xml|All files (*.*)|*.*";
      this.openFileDialog1.FilterIndex = 2;
      // 
      // saveFileDialog1
      // 
      this.saveFileDialog1.Filter = "txt files (*.txt)|*.txt|xml files (*.xml)|*.xml|All files (*.*)|*.*";
      this.saveFileDialog1.FilterIndex = 2;
      // 
      // toolStrip1
      // 
      this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbNewAppointment,
            this.toolStripSeparator5,
            this.tsbDay,
            this.tsbWeek,
            this.tsbMonth,
            this.toolStripSeparator4,
            this.tsbLook});
      this.toolStrip1.Location = new System.Drawing.Point(0, 0);
      this.toolStrip1.Name = "toolStrip1";
      this.toolStrip1.Size = new System.Drawing.Size(914, 54);
      this.toolStrip1.TabIndex = 1;
      this.toolStrip1.Text = "toolStrip1";
      // 
      // tsbNewAppointment
      // 
      this.tsbNewAppointment.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.appointmentToolStripMenuItem,
            this.allDayEventToolStripMenuItem,
            this.recurringItemToolStripMenuItem});
      this.tsbNewAppointment.Image = ((System.Drawing.Image)(resources.GetObject("tsbNewAppointment.Image")));
      this.tsbNewAppointment.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbNewAppointment.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbNewAppointment.Name = "tsbNewAppointment";
      this.tsbNewAppointment.Size = new System.Drawing.Size(48, 51);
      this.tsbNewAppointment.Text = "New";
      this.tsbNewAppointment.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      this.tsbNewAppointment.ButtonClick += new System.EventHandler(this.tsbNewAppointment_ButtonClick);
      // 
      // appointmentToolStripMenuItem
      // 
      this.appointmentToolStripMenuItem.Name = "appointmentToolStripMenuItem";
      this.appointmentToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
      this.appointmentToolStripMenuItem.Text = "Appointment";
      this.appointmentToolStripMenuItem.Click += new System.EventHandler(this.appointmentToolStripMenuItem_Click);
      // 
      // allDayEventToolStripMenuItem
      // 
      this.allDayEventToolStripMenuItem.Name = "allDayEventToolStripMenuItem";
      this.allDayEventToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
      this.allDayEventToolStripMenuItem.Text = "All Day Event";
      this.allDayEventToolStripMenuItem.Click += new System.EventHandler(this.allDayEventToolStripMenuItem_Click);
      // 
      // recurringItemToolStripMenuItem
      // 
      this.recurringItemToolStripMenuItem.Name = "recurringItemToolStripMenuItem";
      this.recurringItemToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
      this.recurringItemToolStripMenuItem.Text = "Recurring Item";
      this.recurringItemToolStripMenuItem.Click += new System.EventHandler(this.recurringItemToolStripMenuItem_Click);
      // 
      // toolStripSeparator5
      // 
      this.toolStripSeparator5.Name = "toolStripSeparator5";
      this.toolStripSeparator5.Size = new System.Drawing.Size(6, 54);
      // 
      // tsbDay
      // 
      this.tsbDay.Image = ((System.Drawing.Image)(resources.GetObject("tsbDay.Image")));
      this.tsbDay.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbDay.ImageTransparentColor = System.Drawing.Color.White;
      this.tsbDay.Name = "tsbDay";
      this.tsbDay.Size = new System.Drawing.Size(36, 51);
      this.tsbDay.Text = "Day";
      this.tsbDay.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      this.tsbDay.Click += new System.EventHandler(this.tsbDay_Click);
      // 
      // tsbWeek
      // 
      this.tsbWeek.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.workWeekToolStripMenuItem,
            this.fullWeekToolStripMenuItem});
      this.tsbWeek.Image = ((System.Drawing.Image)(resources.GetObject("tsbWeek.Image")));
      this.tsbWeek.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbWeek.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbWeek.Name = "tsbWeek";
      this.tsbWeek.Size = new System.Drawing.Size(52, 51);
      this.tsbWeek.Text = "Week";
      this.tsbWeek.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      this.tsbWeek.ButtonClick += new System.EventHandler(this.tsbWeek_ButtonClick);
      this.tsbWeek.DropDownOpening += new System.EventHandler(this.tsbWeek_DropDownOpening);
      // 
      // workWeekToolStripMenuItem
      // 
      this.workWeekToolStripMenuItem.Checked = true;
      this.workWeekToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
      this.workWeekToolStripMenuItem.Name = "workWeekToolStripMenuItem";
      this.workWeekToolStripMenuItem.Size = new System.Drawing.Size(134, 22);
      this.workWeekToolStripMenuItem.Text = "Work Week";
      this.workWeekToolStripMenuItem.Click += new System.EventHandler(this.workWeekToolStripMenuItem_Click);
      // 
      // fullWeekToolStripMenuItem
      // 
      this.fullWeekToolStripMenuItem.Name = "fullWeekToolStripMenuItem";
      this.fullWeekToolStripMenuItem.Size = new System.Drawing.Size(134, 22);
      this.fullWeekToolStripMenuItem.Text = "Full Week";
      this.fullWeekToolStripMenuItem.Click += new System.EventHandler(this.fullWeekToolStripMenuItem_Click);
      // 
      // tsbMonth
      // 
      this.tsbMonth.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.minimumDetailsToolStripMenuItem,
            this.fullDetailsToolStripMenuItem});
      this.tsbMonth.Image = ((System.Drawing.Image)(resources.GetObject("tsbMonth.Image")));
      this.tsbMonth.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbMonth.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbMonth.Name = "tsbMonth";
      this.tsbMonth.Size = new System.Drawing.Size(59, 51);
      this.tsbMonth.Text = "Month";
      this.tsbMonth.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      this.tsbMonth.ToolTipText = "Month";
      this.tsbMonth.ButtonClick += new System.EventHandler(this.tsbMonth_ButtonClick);
      this.tsbMonth.DropDownOpening += new System.EventHandler(this.tsbMonth_DropDownOpening);
      // 
      // minimumDetailsToolStripMenuItem
      // 
      this.minimumDetailsToolStripMenuItem.Checked = true;
      this.minimumDetailsToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
      this.minimumDetailsToolStripMenuItem.Name = "minimumDetailsToolStripMenuItem";
      this.minimumDetailsToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
      this.minimumDetailsToolStripMenuItem.Text = "Minimum Details";
      this.minimumDetailsToolStripMenuItem.Click += new System.EventHandler(this.minimumDetailsToolStripMenuItem_Click);
      // 
      // fullDetailsToolStripMenuItem
      // 
      this.fullDetailsToolStripMenuItem.Name = "fullDetailsToolStripMenuItem";
      this.fullDetailsToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
      this.fullDetailsToolStripMenuItem.Text = "Full Details";
      this.fullDetailsToolStripMenuItem.Click += new System.EventHandler(this.fullDetailsToolStripMenuItem_Click);
      // 
      // toolStripSeparator4
      // 
      this.toolStripSeparator4.Name = "toolStripSeparator4";
      this.toolStripSeparator4.Size = new System.Drawing.Size(6, 54);
      // 
      // tsbLook
      // 
      this.tsbLook.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.outlook2007ToolStripMenuItem,
            this.outlook2010ToolStripMenuItem});
      this.tsbLook.Image = ((System.Drawing.Image)(resources.GetObject("tsbLook.Image")));
      this.tsbLook.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbLook.ImageTransparentColor = System.Drawing.Color.White;
      this.tsbLook.Name = "tsbLook";
      this.tsbLook.Size = new System.Drawing.Size(46, 51);
      this.tsbLook.Text = "Look";
      this.tsbLook.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      // 
      // outlook2007ToolStripMenuItem
      // 
      this.outlook2007ToolStripMenuItem.CheckOnClick = true;
      this.outlook2007ToolStripMenuItem.Name = "outlook2007ToolStripMenuItem";
      this.outlook2007ToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
      this.outlook2007ToolStripMenuItem.Text = "Outlook 2007";
      this.outlook2007ToolStripMenuItem.Click += new System.EventHandler(this.outlook2007ToolStripMenuItem_Click);
      // 
      // outlook2010ToolStripMenuItem
      // 
      this.outlook2010ToolStripMenuItem.Checked = true;
      this.outlook2010ToolStripMenuItem.CheckOnClick = true;
      this.outlook2010ToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
      this.outlook2010ToolStripMenuItem.Name = "outlook2010ToolStripMenuItem";
      this.outlook2010ToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
      this.outlook2010ToolStripMenuItem.Text = "Outlook 2010";
      this.outlook2010ToolStripMenuItem.Click += new System.EventHandler(this.outlook2010ToolStripMenuItem_Click);
      // 
      // pnOutbar
      // 
      this.pnOutbar.BackColor = System.Drawing.SystemColors.Control;
      this.pnOutbar.Controls.Add(this.outlookBar1);
      this.pnOutbar.Dock = System.Windows.Forms.DockStyle.Left;
      this.pnOutbar.Location = new System.Drawing.Point(4, 58);
      this.pnOutbar.Name = "pnOutbar";
      this.pnOutbar.Size = new System.Drawing.Size(219, 529);
      this.pnOutbar.TabIndex = 20;
      // 
      // outlookBar1
      // 
      this.outlookBar1.Controls.Add(this.outlookBarGroup1);
      this.outlookBar1.Controls.Add(this.outlookBarGroup2);
      this.outlookBar1.Controls.Add(this.outlookBarGroup3);
      this.outlookBar1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.outlookBar1.Font = new System.Drawing.Font("Arial", 8F);
      this.outlookBar1.Groups.Add(this.outlookBarGroup1);
      this.outlookBar1.Groups.Add(this.outlookBarGroup2);
      this.outlookBar1.Groups.Add(this.outlookBarGroup3);
      this.outlookBar1.Images.Images = this.imBigItem;
      this.outlookBar1.Images.SmallImages = this.imlItem;
      this.outlookBar1.Location = new System.Drawing.Point(0, 0);
      this.outlookBar1.Name = "outlookBar1";
      this.outlookBar1.ShowGroupHeader = false;
      this.outlookBar1.Size = new System.Drawing.Size(219, 529);
      this.outlookBar1.TabIndex = 24;
      this.outlookBar1.Text = "outlookBar1";
      // 
      // outlookBarGroup1
      // 
      this.outlookBarGroup1.BackColor = System.Drawing.SystemColors.Window;
      this.outlookBarGroup1.BorderStyle = VelneNo.Scheduler.Common.ViewBorderStyle.None;
      this.outlookBarGroup1.Controls.Add(this.outlookBarSection1);
      this.outlookBarGroup1.Font = new System.Drawing.Font("Arial", 8F);
      this.outlookBarGroup1.ImageIndex = 0;
      this.outlookBarGroup1.Location = new System.Drawing.Point(0, 0);
      this.outlookBarGroup1.Name = "outlookBarGroup1";
      this.outlookBarGroup1.Sections.Add(this.outlookBarSection1);
      this.outlookBarGroup1.Size = new System.Drawing.Size(219, 389);
      this.outlookBarGroup1.TabIndex = 1;
      this.outlookBarGroup1.Text = "Calendar";
      this.outlookBarGroup1.TextChanged += new System.EventHandler(this.outlookBarGroup1_TextChanged);
      // 
      // outlookBarSection1
      // 
      this.outlookBarSection1.AlwaysVisible = true;
      this.outlookBarSection1.BackColor = System.Drawing.SystemColors.Window;
      this.outlookBarSection1.Controls.Add(this.calendar1);
      this.outlookBarSection1.Location = new System.Drawing.Point(0, 0);
      this.outlookBarSection1.Name = "outlookBarSection1";
      this.outlookBarSection1.Size = new System.Drawing.Size(219, 314);
      this.outlookBarSection1.TabIndex = 0;
      this.outlookBarSection1.Text = "Calendar";
      this.outlookBarSection1.TextChanged += new System.EventHandler(this.outlookBarSection1_TextChanged);
      // 
      // calendar1
      // 
      this.calendar1.BorderStyle = VelneNo.Scheduler.Common.ViewBorderStyle.None;
      this.calendar1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.calendar1.Font = new System.Drawing.Font("Arial", 8F);
      this.calendar1.Location = new System.Drawing.Point(0, 0);
      this.calendar1.MinimumSize = new System.Drawing.Size(162, 124);
      this.calendar1.Name = "calendar1";
      this.calendar1.Server = this.srv;
      this.calendar1.Size = new System.Drawing.Size(219, 314);
      this.calendar1.StartDate = new System.DateTime(2010, 5, 1, 0, 0, 0, 0);
      this.calendar1.TabIndex = 0;
      this.calendar1.Text = "calendar1";
      // 
      // outlookBarGroup2
      // 
      this.outlookBarGroup2.BackColor = System.Drawing.SystemColors.Window;
      this.outlookBarGroup2.BorderStyle = VelneNo.Scheduler.Common.ViewBorderStyle.None;
      this.outlookBarGroup2.Controls.Add(this.outlookBarSection2);
      this.outlookBarGroup2.Controls.Add(this.outlookBarSection3);
      this.outlookBarGroup2.Font = new System.Drawing.Font("Arial", 8F);
      this.outlookBarGroup2.ImageIndex = 1;
      this.outlookBarGroup2.Location = new System.Drawing.Point(0, 0);
      this.outlookBarGroup2.Name = "outlookBarGroup2";
      this.outlookBarGroup2.Sections.Add(this.outlookBarSection2);
      this.outlookBarGroup2.Sections.Add(this.outlookBarSection3);
      this.outlookBarGroup2.Size = new System.Drawing.Size(219, 389);
      this.outlookBarGroup2.TabIndex = 2;
      this.outlookBarGroup2.Text = "Mail";
      // 
      // outlookBarSection2
      // 
      this.outlookBarSection2.BackColor = System.Drawing.SystemColors.Window;
      this.outlookBarSection2.Controls.Add(this.tvFavoriteFolders);
      this.outlookBarSection2.Location = new System.Drawing.Point(0, 21);
      this.outlookBarSection2.Name = "outlookBarSection2";
      this.outlookBarSection2.Size = new System.Drawing.Size(219, 100);
      this.outlookBarSection2.TabIndex = 0;
      this.outlookBarSection2.Text = "Favorite Folders";
      // 
      // tvFavoriteFolders
      // 
      this.tvFavoriteFolders.BackColor = System.Drawing.SystemColors.Window;
      this.tvFavoriteFolders.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.tvFavoriteFolders.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tvFavoriteFolders.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
      this.tvFavoriteFolders.ImageIndex = 0;
      this.tvFavoriteFolders.ImageList = this.imlItem;
      this.tvFavoriteFolders.Location = new System.Drawing.Point(0, 0);
      this.tvFavoriteFolders.Name = "tvFavoriteFolders";
      treeNode1.ImageIndex = 4;
      treeNode1.Name = "Node0";
      treeNode1.SelectedImageIndex = 4;
      treeNode1.Text = "Incoming";
      treeNode2.ImageIndex = 7;
      treeNode2.Name = "Node2";
      treeNode2.SelectedImageIndex = 7;
      treeNode2.Text = "Sended";
      this.tvFavoriteFolders.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2});
      this.tvFavoriteFolders.SelectedImageIndex = 0;
      this.tvFavoriteFolders.ShowLines = false;
      this.tvFavoriteFolders.Size = new System.Drawing.Size(219, 100);
      this.tvFavoriteFolders.TabIndex = 3;
      // 
      // outlookBarSection3
      // 
      this.outlookBarSection3.BackColor = System.Drawing.SystemColors.Window;
      this.outlookBarSection3.Controls.Add(this.tvMailFolders);
      this.outlookBarSection3.Location = new System.Drawing.Point(0, 142);
      this.outlookBarSection3.Name = "outlookBarSection3";
      this.outlookBarSection3.Size = new System.Drawing.Size(219, 226);
      this.outlookBarSection3.TabIndex = 1;
      this.outlookBarSection3.Text = "Mail Folders";
      // 
      // tvMailFolders
      // 
      this.tvMailFolders.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.tvMailFolders.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tvMailFolders.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
      this.tvMailFolders.ImageIndex = 0;
      this.tvMailFolders.ImageList = this.imlItem;
      this.tvMailFolders.Location = new System.Drawing.Point(0, 0);
      this.tvMailFolders.Name = "tvMailFolders";
      treeNode3.ImageIndex = 4;
      treeNode3.Name = "Node1";
      treeNode3.SelectedImageIndex = 4;
      treeNode3.Text = "Incoming";
      treeNode4.ImageIndex = 5;
      treeNode4.Name = "Node2";
      treeNode4.SelectedImageIndex = 5;
      treeNode4.Text = "Outgoing";
      treeNode5.ImageIndex = 6;
      treeNode5.Name = "Node3";
      treeNode5.SelectedImageIndex = 6;
      treeNode5.Text = "Undesirable mail";
      treeNode6.ImageIndex = 7;
      treeNode6.Name = "Node4";
      treeNode6.SelectedImageIndex = 7;
      treeNode6.Text = "Sended";
      treeNode7.ImageIndex = 8;
      treeNode7.Name = "Node5";
      treeNode7.SelectedImageIndex = 8;
      treeNode7.Text = "Deleted";
      treeNode8.ImageIndex = 9;
      treeNode8.Name = "Node6";
      treeNode8.SelectedImageIndex = 9;
      treeNode8.Text = "Drafts";
      treeNode9.ImageIndex = 10;
      treeNode9.Name = "Node7";
      treeNode9.SelectedImageIndex = 10;
      treeNode9.Text = "Search folders";
      treeNode10.ImageIndex = 3;
      treeNode10.Name = "Node0";
      treeNode10.SelectedImageIndex = 3;
      treeNode10.Text = "Local Folders";
      this.tvMailFolders.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode10});
      this.tvMailFolders.SelectedImageIndex = 0;
      this.tvMailFolders.ShowLines = false;
      this.tvMailFolders.Size = new System.Drawing.Size(219, 226);
      this.tvMailFolders.TabIndex = 12;
      // 
      // outlookBarGroup3
      // 
      this.outlookBarGroup3.BackColor = System.Drawing.SystemColors.Window;
      this.outlookBarGroup3.BorderStyle = VelneNo.Scheduler.Common.ViewBorderStyle.None;
      this.outlookBarGroup3.Controls.Add(this.outlookBarSection4);
      this.outlookBarGroup3.Font = new System.Drawing.Font("Arial", 8F);
      this.outlookBarGroup3.ImageIndex = 2;
      this.outlookBarGroup3.Location = new System.Drawing.Point(0, 0);
      this.outlookBarGroup3.Name = "outlookBarGroup3";
      this.outlookBarGroup3.Sections.Add(this.outlookBarSection4);
      this.outlookBarGroup3.Size = new System.Drawing.Size(219, 389);
      this.outlookBarGroup3.TabIndex = 3;
      this.outlookBarGroup3.Text = "Contact";
      // 
      // outlookBarSection4
      // 
      this.outlookBarSection4.BackColor = System.Drawing.SystemColors.Window;
      this.outlookBarSection4.Controls.Add(this.pictureBox1);
      this.outlookBarSection4.Controls.Add(this.label2);
      this.outlookBarSection4.Controls.Add(this.label1);
      this.outlookBarSection4.Controls.Add(this.laAdress);
      this.outlookBarSection4.Controls.Add(this.laMailTo);
      this.outlookBarSection4.Location = new System.Drawing.Point(0, 21);
      this.outlookBarSection4.Name = "outlookBarSection4";
      this.outlookBarSection4.Size = new System.Drawing.Size(219, 189);
      this.outlookBarSection4.TabIndex = 0;
      this.outlookBarSection4.Text = "Sample Vendor";
      // 
      // pictureBox1
      // 
      this.pictureBox1.BackColor = System.Drawing.SystemColors.Window;
      this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
      this.pictureBox1.Location = new System.Drawing.Point(13, 24);
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.Size = new System.Drawing.Size(189, 78);
      this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
      this.pictureBox1.TabIndex = 11;
      this.pictureBox1.TabStop = false;
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.BackColor = System.Drawing.Color.Transparent;
      this.label2.Location = new System.Drawing.Point(10, 146);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(38, 14);
      this.label2.TabIndex = 13;
      this.label2.Text = "e-mail:";
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.BackColor = System.Drawing.Color.Transparent;
      this.label1.Location = new System.Drawing.Point(10, 119);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(40, 14);
      this.label1.TabIndex = 10;
      this.label1.Text = "WWW:";
      // 
      // laAdress
      // 
      this.laAdress.AutoSize = true;
      this.laAdress.BackColor = System.Drawing.Color.Transparent;
      this.laAdress.Cursor = System.Windows.Forms.Cursors.Hand;
      this.laAdress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.laAdress.ForeColor = System.Drawing.Color.Blue;
      this.laAdress.Location = new System.Drawing.Point(56, 119);
      this.laAdress.Name = "laAdress";
      this.laAdress.Size = new System.Drawing.Size(117, 13);
      this.laAdress.TabIndex = 11;
      this.laAdress.Text = "http://www.vendor.example";
      this.laAdress.Click += new System.EventHandler(this.laAdress_Click);
      // 
      // laMailTo
      // 
      this.laMailTo.AutoSize = true;
      this.laMailTo.BackColor = System.Drawing.Color.Transparent;
      this.laMailTo.Cursor = System.Windows.Forms.Cursors.Hand;
      this.laMailTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.laMailTo.ForeColor = System.Drawing.Color.Blue;
      this.laMailTo.Location = new System.Drawing.Point(56, 146);
      this.laMailTo.Name = "laMailTo";
      this.laMailTo.Size = new System.Drawing.Size(136, 13);
      this.laMailTo.TabIndex = 12;
      this.laMailTo.Text = "mailto:contact@vendor.example";
      this.laMailTo.Click += new System.EventHandler(this.laMailTo_Click);
      // 
      // pnScheduler
      // 
      this.pnScheduler.BackColor = System.Drawing.SystemColors.Control;
      this.pnScheduler.Controls.Add(this.sched);
      this.pnScheduler.Controls.Add(this.pnlRight);
      this.pnScheduler.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnScheduler.Location = new System.Drawing.Point(227, 58);
      this.pnScheduler.Name = "pnScheduler";
      this.pnScheduler.Size = new System.Drawing.Size(687, 529);
      this.pnScheduler.TabIndex = 23;
      // 
      // pnlRight
      // 
      this.pnlRight.BackColor = System.Drawing.SystemColors.Control;
      this.pnlRight.Dock = System.Windows.Forms.DockStyle.Right;
      this.pnlRight.Location = new System.Drawing.Point(683, 0);
      this.pnlRight.Name = "pnlRight";
      this.pnlRight.Size = new System.Drawing.Size(4, 529);
      this.pnlRight.TabIndex = 24;
      // 
      // sched
      // 
      this.sched.BackColor = System.Drawing.SystemColors.Control;
      this.sched.Calendar = this.calendar1;
      this.sched.ContextMenuStrip = this.cmAppointments;
      this.sched.Dock = System.Windows.Forms.DockStyle.Fill;
      this.sched.EventImages = eventImages1;
      this.sched.Font = new System.Drawing.Font("Arial", 8F);
      this.sched.Location = new System.Drawing.Point(0, 0);
      this.sched.MinimumSize = new System.Drawing.Size(100, 100);
      this.sched.Name = "sched";
      this.sched.Server = this.srv;
      this.sched.Size = new System.Drawing.Size(683, 529);
      this.sched.StartDate = new System.DateTime(2010, 5, 2, 0, 0, 0, 0);
      this.sched.TabIndex = 28;
      this.sched.Text = "scheduler1";
      this.sched.TimeInterval = 30;
      this.sched.WorkTimeFinish = System.TimeSpan.Parse("17:00:00");
      this.sched.WorkTimeStart = System.TimeSpan.Parse("08:00:00");
      // 
      // pnlLeft
      // 
      this.pnlLeft.BackColor = System.Drawing.SystemColors.Control;
      this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
      this.pnlLeft.Location = new System.Drawing.Point(0, 58);
      this.pnlLeft.Name = "pnlLeft";
      this.pnlLeft.Size = new System.Drawing.Size(4, 533);
      this.pnlLeft.TabIndex = 14;
      // 
      // splitter1
      // 
      this.splitter1.BackColor = System.Drawing.SystemColors.Control;
      this.splitter1.Location = new System.Drawing.Point(223, 58);
      this.splitter1.Name = "splitter1";
      this.splitter1.Size = new System.Drawing.Size(4, 529);
      this.splitter1.TabIndex = 31;
      this.splitter1.TabStop = false;
      // 
      // pnlTop
      // 
      this.pnlTop.BackColor = System.Drawing.SystemColors.Control;
      this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlTop.Location = new System.Drawing.Point(0, 54);
      this.pnlTop.Name = "pnlTop";
      this.pnlTop.Size = new System.Drawing.Size(914, 4);
      this.pnlTop.TabIndex = 32;
      this.pnlTop.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlTop_Paint);
      // 
      // imageList1
      // 
      this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
      this.imageList1.TransparentColor = System.Drawing.Color.White;
      this.imageList1.Images.SetKeyName(0, "week.png");
      this.imageList1.Images.SetKeyName(1, "");
      this.imageList1.Images.SetKeyName(2, "");
      this.imageList1.Images.SetKeyName(3, "img1.png");
      this.imageList1.Images.SetKeyName(4, "img2.png");
      // 
      // appointmentsDataSet1
      // 
      this.appointmentsDataSet1.DataSetName = "AppointmentsDataSet";
      this.appointmentsDataSet1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
      // 
      // adapter
      // 
      this.adapter.ClearBeforeFill = true;
      // 
      // Main
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(914, 591);
      this.Controls.Add(this.pnScheduler);
      this.Controls.Add(this.splitter1);
      this.Controls.Add(this.pnOutbar);
      this.Controls.Add(this.pnlBottom);
      this.Controls.Add(this.pnlLeft);
      this.Controls.Add(this.pnlTop);
      this.Controls.Add(this.toolStrip1);
      this.Name = "Main";
      this.Text = "Scheduler Demo";
      this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
      this.Load += new System.EventHandler(this.Main_Load);
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Main_FormClosed);
      this.cmAppointments.ResumeLayout(false);
      this.toolStrip1.ResumeLayout(false);
      this.toolStrip1.PerformLayout();
      this.pnOutbar.ResumeLayout(false);
      this.outlookBar1.ResumeLayout(false);
      this.outlookBarGroup1.ResumeLayout(false);
      this.outlookBarSection1.ResumeLayout(false);
      this.outlookBarGroup2.ResumeLayout(false);
      this.outlookBarSection2.ResumeLayout(false);
      this.outlookBarSection3.ResumeLayout(false);
      this.outlookBarGroup3.ResumeLayout(false);
      this.outlookBarSection4.ResumeLayout(false);
      this.outlookBarSection4.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
      this.pnScheduler.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.appointmentsDataSet1)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion
  }
}
