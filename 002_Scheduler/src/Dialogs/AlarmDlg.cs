/*
 * A form that lists due reminders and lets the user dismiss, snooze or open them. Init copies the
 * items, fills the snooze choices and builds one list row per item in the same order as the items
 * list. That shared order lets a selected row index be used directly as an items index. Selecting
 * a row sets CurItem, which refreshes the detail labels, the buttons and the snooze choice.
 * Dismiss and Snooze change items inside Changing/Changed brackets.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Media;

using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Server;

namespace VelneNo.Scheduler.Dialogs
{
  public class AlarmDlg : System.Windows.Forms.Form
  {
    #region private fields
    /// <summary>
    /// Private copy of the shown items; its order matches the rows in lvItems.
    /// </summary>
    private IEventItemList items = new EventItemList();
    private IEventItem curItem;
    private IEventView view;
    #endregion
    #region methods
    private static string TimeSpanToReminderString(int index)
    {
      return TimeSpanToReminderString(EventViewConsts.Reminders[index]);
    }

    /// <summary>
    /// Picks the largest unit the span is below and prints only that component. For example, the
    /// hour branch uses reminder.Hours, so leftover minutes are dropped, and weeks come from
    /// integer division of Days.
    /// </summary>
    private static string TimeSpanToReminderString(TimeSpan reminder)
    {
      if (reminder.TotalMinutes < Consts.MinutesInHour)
        return string.Format(System.Globalization.CultureInfo.CurrentCulture, 
          StringConsts.ReminderMinuteString, reminder.Minutes); 
      else
        if (reminder.TotalHours < Consts.HoursInDay)
          return string.Format(System.Globalization.CultureInfo.CurrentCulture, 
            (reminder.Hours == 1) ? StringConsts.ReminderHourString : StringConsts.ReminderHoursString, reminder.Hours); 
        else
          if (reminder.TotalDays < Consts.DaysInWeek)
            return string.Format(System.Globalization.CultureInfo.CurrentCulture, 
              (reminder.Days == 1) ? StringConsts.ReminderDayString : StringConsts.ReminderDaysString, reminder.Days); 
          else
            return string.Format(System.Globalization.CultureInfo.CurrentCulture,
              (reminder.Days == Consts.DaysInWeek) ? StringConsts.ReminderWeekString : StringConsts.ReminderWeeksString, reminder.Days/Consts.DaysInWeek); 
    }

    /// <summary>
    /// Starts at 1, so Reminders[0] is never offered and combo entry i stands for Reminders[i+1],
    /// the offset btDefer_Click relies on.
    /// </summary>
    private void FillReminder()
    {
      cbReminder.Items.Clear();
      for (int i = 1; i < EventViewConsts.Reminders.Length; i++)
        cbReminder.Items.Add(TimeSpanToReminderString(i));
    }

    /// <summary>
    /// With no current item, all buttons are disabled and the labels are blanked. Otherwise the
    /// start text is formatted through view.DateTimeFormat, so Init must have set view.
    /// </summary>
    private void UpdateControls()
    {
      bool enabled = curItem != null;
      btStopAll.Enabled = enabled;
      btStop.Enabled = enabled;
      btDefer.Enabled = enabled;
      btOpen.Enabled = enabled;

        laEventSubject.Text = enabled ? curItem.Text : string.Empty;

        laEventStart.Text = enabled ? String.Format(System.Globalization.CultureInfo.CurrentCulture,
           VelneNo.Scheduler.Common.StringConsts.AlarmStartCaption,
           view.DateTimeFormat.GetLongDateStr(curItem.Start), 
           view.DateTimeFormat.GetTimeStr(curItem.Start)) : string.Empty;

      UpdateReminderIndex();
    }

    /// <summary>
    /// Resets the snooze choice to the first entry on every refresh. Init fills the combo before
    /// the first refresh runs.
    /// </summary>
    private void UpdateReminderIndex()
    {
      cbReminder.SelectedIndex = 0;
    }

    /// <summary>
    /// Matches rows by reference on their Tag; returns -1 when the item is not listed.
    /// </summary>
    private int IndexOfItem(IEventItem item)
    {
      for (int i=0; i < lvItems.Items.Count; i++)
      {
        if (lvItems.Items[i].Tag == item)
          return i;
      }
      return -1;
    }

    /// <summary>
    /// Rebuilds every row between BeginUpdate and EndUpdate. A start time in the past gets an
    /// overdue caption: an item that started ten minutes ago gets a positive span and a
    /// minute-based overdue string.
    /// </summary>
    private void ControlsFromItems()
    {
      laEventSubject.Text = string.Empty;
      laEventStart.Text = string.Empty;

      lvItems.BeginUpdate();
      try
      {
        lvItems.Items.Clear();
        foreach (IEventItem item in items)
        {
          TimeSpan span = DateTime.Now.Subtract(item.Start);
          string overdueStr = (span > TimeSpan.Zero) ? string.Format(System.Globalization.CultureInfo.CurrentCulture,
            StringConsts.AlarmOverdueCaption, TimeSpanToReminderString(span)) : string.Empty;
            string[] arr = { item.Text, overdueStr };
          ListViewItem lvItem = new ListViewItem(arr, 0);
          lvItem.Tag = item;	
          lvItems.Items.Add(lvItem);
        }
        // Keeps the current item selected if it is still listed, otherwise selects the first row.
        // Adding the selection raises SelectedIndexChanged, which sets CurItem.
        int index = curItem != null ? IndexOfItem(curItem) : -1;
        if ((index < 0) && (lvItems.Items.Count > 0))
          index = 0;
        if (index >= 0)
          lvItems.SelectedIndices.Add(index);
      }
      finally
      {
        lvItems.EndUpdate();
      }

      Text = string.Format(System.Globalization.CultureInfo.CurrentCulture,
        StringConsts.AlarmCaption, lvItems.Items.Count);
      // Needed because the labels were blanked above, and the CurItem setter skips UpdateControls
      // when the selected item is unchanged.
      UpdateControls();
    }

    /// <summary>
    /// Does nothing when the item is null or Changing() returns false. EndUpdate runs even if
    /// setting the alarm flag throws.
    /// </summary>
    private static void StopItem(IEventItem item)
    {
      if ((item != null) && item.Changing())
      {
        item.BeginUpdate();
        try
        {
          item.AlarmInfo.Enabled = false;
          item.Changed();
        }
        finally
        {
          item.EndUpdate();
        }
      }
    }

    /// <summary>
    /// Escape closes the form with DialogResult.Cancel instead of passing the key on.
    /// </summary>
    [System.Security.Permissions.UIPermission(System.Security.Permissions.SecurityAction.LinkDemand, Window=System.Security.Permissions.UIPermissionWindow.AllWindows)]
    protected override bool ProcessDialogKey(System.Windows.Forms.Keys keyData)
    {
      if (keyData == Keys.Escape)
      {
        DialogResult = DialogResult.Cancel;
		Close();
        return true;
      }
      return base.ProcessDialogKey(keyData);
    }

    /// <summary>
    /// Copies the caller's items so later changes to that list do not shift rows. View is set first
    /// because ControlsFromItems uses it.
    /// </summary>
    public virtual void Init(IEventItemList items, IEventView view)
    {
      this.view = view;
      this.items.Clear();
      foreach (IEventItem item in items)
        this.items.Add(item);
      FillReminder();
      ControlsFromItems();
    }

    /// <summary>
    /// Plays at most one sound, the first item that has sound enabled and a non-empty path.
    /// Playback exceptions are swallowed, and the loop stops even after a failure.
    /// </summary>
    public virtual void PlaySound()
    {
      foreach (IEventItem item in items)
      {
        if (item.AlarmInfo.PlaySound && (item.AlarmInfo.SoundPath != string.Empty))
        {
          SoundPlayer player = new SoundPlayer(item.AlarmInfo.SoundPath);
          try
          {
            player.Play();
          }
          catch
          {
          }
          break;
        }
      }
    }
    #endregion

    #region props
    protected IEventItem CurItem
    {
      get
      {
        return curItem;
      }

      // Controls are refreshed only when the reference changes.
      set
      {
        if (curItem != value)
        {
          curItem = value;
          UpdateControls();
        }
      }
    }
    #endregion

    #region event handlers
    private void lvItems_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      if (lvItems.SelectedIndices.Count > 0)
      {
        int index = lvItems.SelectedIndices[0];
        // Row index maps straight to items because ControlsFromItems adds rows in list order.
        CurItem = items[index];
      }
      else
        CurItem = null;
    }

    private void btOpen_Click(object sender, System.EventArgs e)
    {
      if (curItem != null)
        view.OnEditItem(curItem);
    }

    private void btStop_Click(object sender, System.EventArgs e)
    {
      StopItem(curItem);
    }

    /// <summary>
    /// Batches all dismissals in both the list view and the server, so observers see one combined
    /// update.
    /// </summary>
    private void btStopAll_Click(object sender, System.EventArgs e)
    {
      lvItems.BeginUpdate();
      view.Server.BeginUpdate();
      try
      {
        foreach (IEventItem item in items)
          StopItem(item);
      }
      finally
      {
        lvItems.EndUpdate();
        view.Server.EndUpdate();
      }
    }

    /// <summary>
    /// Does nothing unless an item is selected and Changing() succeeds.
    /// </summary>
    private void btDefer_Click(object sender, System.EventArgs e)
    {
      IEventItem item = curItem;
      if ((item != null) && item.Changing())
      {
        // A listed choice i maps to Reminders[i+1], matching FillReminder; choosing entry 0
        // snoozes by Reminders[1]. Any other entry is parsed as typed text, and if parsing fails
        // the snooze time stays unchanged but Changed still runs.
        if ((cbReminder.SelectedIndex >= 0) && (cbReminder.SelectedIndex < EventViewConsts.Reminders.Length-1))
          item.AlarmInfo.SnoozeTime = DateTime.Now.Add(EventViewConsts.Reminders[cbReminder.SelectedIndex+1]);
        else
        {
          TimeSpan span = TimeSpan.Zero;
          if (TimeSpan.TryParse(cbReminder.Text, out span))
            item.AlarmInfo.SnoozeTime = DateTime.Now.Add(span);
        }
        item.Changed();

        // Rebuilds the rows so the overdue texts reflect the new state.
        ControlsFromItems();
      }
    }

    #endregion

    #region lifetime
    private System.Windows.Forms.Panel pnCurrentEvent;
    private System.Windows.Forms.Panel pnButtons;
    private System.Windows.Forms.Panel pnEvents;
    private System.Windows.Forms.ComboBox cbReminder;
    private System.Windows.Forms.Label laEventStart;
    private System.Windows.Forms.Label laEventSubject;
    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.Label laHelp;
    private System.Windows.Forms.Button btDefer;
    private System.Windows.Forms.Button btStop;
    private System.Windows.Forms.Button btOpen;
    private System.Windows.Forms.Button btStopAll;
    private System.Windows.Forms.ListView lvItems;
    private System.Windows.Forms.ColumnHeader columnHeader1;
    private System.Windows.Forms.ColumnHeader columnHeader2;
    private System.Windows.Forms.ImageList imageList1;
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    public AlarmDlg()
    {
      // Required designer method.
      InitializeComponent();
    }

    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if(components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlarmDlg));
      this.pnCurrentEvent = new System.Windows.Forms.Panel();
      this.laEventStart = new System.Windows.Forms.Label();
      this.laEventSubject = new System.Windows.Forms.Label();
      this.pictureBox1 = new System.Windows.Forms.PictureBox();
      this.pnButtons = new System.Windows.Forms.Panel();
      this.laHelp = new System.Windows.Forms.Label();
      this.btDefer = new System.Windows.Forms.Button();
      this.btStop = new System.Windows.Forms.Button();
      this.btOpen = new System.Windows.Forms.Button();
      this.btStopAll = new System.Windows.Forms.Button();
      this.cbReminder = new System.Windows.Forms.ComboBox();
      this.pnEvents = new System.Windows.Forms.Panel();
      this.lvItems = new System.Windows.Forms.ListView();
      this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
      this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
      this.imageList1 = new System.Windows.Forms.ImageList(this.components);
      this.pnCurrentEvent.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
      this.pnButtons.SuspendLayout();
      this.pnEvents.SuspendLayout();
      this.SuspendLayout();
      // 
      // pnCurrentEvent
      // 
      this.pnCurrentEvent.BackColor = System.Drawing.SystemColors.Control;
      this.pnCurrentEvent.Controls.Add(this.laEventStart);
      this.pnCurrentEvent.Controls.Add(this.laEventSubject);
      this.pnCurrentEvent.Controls.Add(this.pictureBox1);
      this.pnCurrentEvent.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnCurrentEvent.Location = new System.Drawing.Point(0, 0);
      this.pnCurrentEvent.Name = "pnCurrentEvent";
      this.pnCurrentEvent.Size = new System.Drawing.Size(427, 69);
      this.pnCurrentEvent.TabIndex = 13;
      // 
      // laEventStart
      // 
      this.laEventStart.AutoSize = true;
      this.laEventStart.BackColor = System.Drawing.Color.Transparent;
      this.laEventStart.Location = new System.Drawing.Point(43, 36);
      this.laEventStart.Name = "laEventStart";
      this.laEventStart.Size = new System.Drawing.Size(32, 13);
      this.laEventStart.TabIndex = 18;
      this.laEventStart.Text = "Start:";
      // 
      // laEventSubject
      // 
      this.laEventSubject.AutoSize = true;
      this.laEventSubject.BackColor = System.Drawing.Color.Transparent;
      this.laEventSubject.Location = new System.Drawing.Point(43, 14);
      this.laEventSubject.Name = "laEventSubject";
      this.laEventSubject.Size = new System.Drawing.Size(43, 13);
      this.laEventSubject.TabIndex = 17;
      this.laEventSubject.Text = "Subject";
      // 
      // pictureBox1
      // 
      this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
      this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
      this.pictureBox1.Location = new System.Drawing.Point(12, 12);
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.Size = new System.Drawing.Size(16, 15);
      this.pictureBox1.TabIndex = 16;
      this.pictureBox1.TabStop = false;
      // 
      // pnButtons
      // 
      this.pnButtons.BackColor = System.Drawing.SystemColors.Control;
      this.pnButtons.Controls.Add(this.laHelp);
      this.pnButtons.Controls.Add(this.btDefer);
      this.pnButtons.Controls.Add(this.btStop);
      this.pnButtons.Controls.Add(this.btOpen);
      this.pnButtons.Controls.Add(this.btStopAll);
      this.pnButtons.Controls.Add(this.cbReminder);
      this.pnButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.pnButtons.Location = new System.Drawing.Point(0, 208);
      this.pnButtons.Name = "pnButtons";
      this.pnButtons.Size = new System.Drawing.Size(427, 98);
      this.pnButtons.TabIndex = 18;
      // 
      // laHelp
      // 
      this.laHelp.AutoSize = true;
      this.laHelp.BackColor = System.Drawing.Color.Transparent;
      this.laHelp.Location = new System.Drawing.Point(12, 40);
      this.laHelp.Name = "laHelp";
      this.laHelp.Size = new System.Drawing.Size(182, 13);
      this.laHelp.TabIndex = 20;
      this.laHelp.Text = "Click Snooze to be reminded again in";
      // 
      // btDefer
      // 
      this.btDefer.Location = new System.Drawing.Point(340, 67);
      this.btDefer.Name = "btDefer";
      this.btDefer.Size = new System.Drawing.Size(75, 23);
      this.btDefer.TabIndex = 19;
      this.btDefer.Text = "Snooze";
      this.btDefer.UseVisualStyleBackColor = true;
      this.btDefer.Click += new System.EventHandler(this.btDefer_Click);
      // 
      // btStop
      // 
      this.btStop.Location = new System.Drawing.Point(340, 10);
      this.btStop.Name = "btStop";
      this.btStop.Size = new System.Drawing.Size(75, 23);
      this.btStop.TabIndex = 18;
      this.btStop.Text = "Dismiss";
      this.btStop.UseVisualStyleBackColor = true;
      this.btStop.Click += new System.EventHandler(this.btStop_Click);
      // 
      // btOpen
      // 
      this.btOpen.Location = new System.Drawing.Point(259, 10);
      this.btOpen.Name = "btOpen";
      this.btOpen.Size = new System.Drawing.Size(75, 23);
      this.btOpen.TabIndex = 17;
      this.btOpen.Text = "Open Item";
      this.btOpen.UseVisualStyleBackColor = true;
      this.btOpen.Click += new System.EventHandler(this.btOpen_Click);
      // 
      // btStopAll
      // 
      this.btStopAll.Location = new System.Drawing.Point(12, 10);
      this.btStopAll.Name = "btStopAll";
      this.btStopAll.Size = new System.Drawing.Size(75, 23);
      this.btStopAll.TabIndex = 16;
      this.btStopAll.Text = "Dismiss All";
      this.btStopAll.UseVisualStyleBackColor = true;
      this.btStopAll.Click += new System.EventHandler(this.btStopAll_Click);
      // 
      // cbReminder
      // 
      this.cbReminder.FormattingEnabled = true;
      this.cbReminder.IntegralHeight = false;
      this.cbReminder.Location = new System.Drawing.Point(15, 68);
      this.cbReminder.Name = "cbReminder";
      this.cbReminder.Size = new System.Drawing.Size(319, 21);
      this.cbReminder.TabIndex = 14;
      // 
      // pnEvents
      // 
      this.pnEvents.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
      this.pnEvents.Controls.Add(this.lvItems);
      this.pnEvents.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnEvents.Location = new System.Drawing.Point(0, 69);
      this.pnEvents.Name = "pnEvents";
      this.pnEvents.Size = new System.Drawing.Size(427, 139);
      this.pnEvents.TabIndex = 19;
      // 
      // lvItems
      // 
      this.lvItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
      this.lvItems.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lvItems.FullRowSelect = true;
      this.lvItems.HideSelection = false;
      this.lvItems.Location = new System.Drawing.Point(0, 0);
      this.lvItems.MultiSelect = false;
      this.lvItems.Name = "lvItems";
      this.lvItems.Size = new System.Drawing.Size(427, 139);
      this.lvItems.SmallImageList = this.imageList1;
      this.lvItems.TabIndex = 5;
      this.lvItems.UseCompatibleStateImageBehavior = false;
      this.lvItems.View = System.Windows.Forms.View.Details;
      this.lvItems.SelectedIndexChanged += new System.EventHandler(this.lvItems_SelectedIndexChanged);
      // 
      // columnHeader1
      // 
      this.columnHeader1.Text = "Subject";
      this.columnHeader1.Width = 200;
      // 
      // columnHeader2
      // 
      this.columnHeader2.Text = "Due in";
      this.columnHeader2.Width = 220;
      // 
      // imageList1
      // 
      this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
      this.imageList1.TransparentColor = System.Drawing.Color.Fuchsia;
      this.imageList1.Images.SetKeyName(0, "event.bmp");
      // 
      // AlarmDlg
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(427, 306);
      this.Controls.Add(this.pnEvents);
      this.Controls.Add(this.pnButtons);
      this.Controls.Add(this.pnCurrentEvent);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Name = "AlarmDlg";
      this.Text = "AlarmDlg";
      this.pnCurrentEvent.ResumeLayout(false);
      this.pnCurrentEvent.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
      this.pnButtons.ResumeLayout(false);
      this.pnButtons.PerformLayout();
      this.pnEvents.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion
  }
}
