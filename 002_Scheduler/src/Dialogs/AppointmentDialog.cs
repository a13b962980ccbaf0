/*
 * Edits one event item in a modal form. Execute stores the view and item in fields, fills the
 * lists (labels, kinds, reminders, time slots), copies the item into the controls, shows the form,
 * and copies the controls back into the item only when the result is OK. Because every fill and
 * update method reads view or item, Execute must run before any of them. The time boxes' change
 * handlers, the sound button and the recurrence dialog write to the item while the form is open,
 * so those changes stand whatever the result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.Security.Permissions;
using System.Media;
using VelneNo.Scheduler.Server;
using VelneNo.Scheduler.Styles;
using VelneNo.Scheduler.Common.Styles;
using VelneNo.Scheduler.Common;

namespace VelneNo.Scheduler.Dialogs
{
    public partial class AppointmentDialog : Form, IAppointmentDialog
    {
        /// <summary>
        /// Upper bound in pixels for the colour swatch width in owner-drawn items; after
        /// Inflate(-2, -2) a 20-pixel cell leaves a 16-pixel swatch.
        /// </summary>
        const int colorWidth = 20;
        /// <summary>
        /// Set by Execute; the handlers and update methods read and write this same object.
        /// </summary>
        IEventItem item;
        IEventView view;
        /// <summary>
        /// Initial state of the all-day checkbox, applied in ControlsFromEvent.
        /// </summary>
        bool allDay;
        /// <summary>
        /// When true, AppointmentDialog_Shown opens the recurrence dialog as soon as the form
        /// appears.
        /// </summary>
        bool showRecurrence;

        public AppointmentDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Picks the largest unit the span stays below, but formats only that component: a
        /// 90-minute span in the hour branch shows Hours, which is 1, so the 30 minutes are
        /// dropped. In the week branch a span of exactly DaysInWeek days uses the singular string,
        /// and others show Days divided by DaysInWeek with integer division.
        /// </summary>
        static string TimeSpanToReminderString(int index)
        {
            TimeSpan timeSpan = EventViewConsts.Reminders[index];

            if (timeSpan.TotalMinutes < Consts.MinutesInHour)
            {
                return String.Format(CultureInfo.CurrentCulture, StringConsts.ReminderMinuteString , timeSpan.Minutes);
            }
            else
            if (timeSpan.TotalHours < Consts.HoursInDay)
            {
                return String.Format(CultureInfo.CurrentCulture, timeSpan.Hours == 1 ? StringConsts.ReminderHourString : StringConsts.ReminderHoursString, timeSpan.Hours);
            }
            else
            if (timeSpan.TotalDays < Consts.DaysInWeek)
            {
                return String.Format(CultureInfo.CurrentCulture, timeSpan.Days == 1 ? StringConsts.ReminderDayString : StringConsts.ReminderDaysString, timeSpan.Days);
            }
            else
            {
                return String.Format(CultureInfo.CurrentCulture, timeSpan.Days == Consts.DaysInWeek ? StringConsts.ReminderWeekString : StringConsts.ReminderWeeksString, timeSpan.Days / Consts.DaysInWeek);
            }
        }

        /// <summary>
        /// Adds one entry per DefaultTimeInterval step from midnight of DateTime.MinValue until the
        /// day changes; an interval of 30 gives 48 entries. The interval must be positive, or the
        /// loop either never leaves day one (zero) or steps below MinValue (negative).
        /// </summary>
        void FillDayTime(ComboBox comboBox)
        {
            DateTime dt = DateTime.MinValue;

            comboBox.Items.Clear();

            do
            {
                comboBox.Items.Add(view.DateTimeFormat.GetTimeStr(dt));

                dt = dt.AddMinutes(EventViewConsts.DefaultTimeInterval);
            }
            while (dt.Day == DateTime.MinValue.Day);
        }

        /// <summary>
        /// Enum.GetNames orders names by value, so SelectedIndex equals the enum value only while
        /// ItemLabel values run 0, 1, 2 without gaps; ControlsFromEvent and EventFromControls rely
        /// on that.
        /// </summary>
        void FillCategory()
        {
            string[] names = Enum.GetNames(typeof(ItemLabel));

            cbCategory.Items.Clear();
            cbCategory.Items.AddRange(names);
        }

        /// <summary>
        /// Same index-equals-value rule as FillCategory, here for ItemKind.
        /// </summary>
        void FillItemKind()
        {
            string[] names = Enum.GetNames(typeof(ItemKind));

            cbShowAs.Items.Clear();
            cbShowAs.Items.AddRange(names);
        }

        void FillReminder()
        {
            cbReminder.Items.Clear();

            // Entry i matches EventViewConsts.Reminders[i], which lets UpdateReminderIndex and
            // EventFromControls map between index and span.
            for (int i = 0; i < EventViewConsts.Reminders.Length; i++) cbReminder.Items.Add(TimeSpanToReminderString(i));
        }

        /// <summary>
        /// Must precede ControlsFromEvent, which sets SelectedIndex and would fail on empty lists.
        /// </summary>
        void FillControls()
        {
            FillCategory();
            FillItemKind();
            FillReminder();

            FillDayTime(cbStartTime);
            FillDayTime(cbFinishTime);              
        }

        void ControlsFromEvent()
        {
            chbAllDay.Checked = allDay;
            cbShowAs.SelectedIndex = (int)item.Kind;
            cbCategory.SelectedIndex = (int)item.Label;

            dtpStartDate.Value = item.Start;
            // An all-day item is stored with an exclusive finish at the next midnight, so the
            // picker shows one day earlier: Start 5th 00:00, Finish 6th 00:00 shows the 5th.
            // EventFromControls adds the day back.
            dtpFinishDate.Value = chbAllDay.Checked ? (item.Finish.Subtract(item.Start).Days > 0 ? item.Finish.AddDays(-1) : item.Finish) : item.Finish;

            tbSubject.Text = item.Text;
            cbLocation.Text = item.Location;
            tbDescription.Text = item.Description;

            chbReminder.Checked = item.AlarmInfo.Enabled;

            UpdateTime();
            UpdateReminderIndex();
            UpdateRecurrence();
        }

        void EventFromControls()
        {
            item.Text = tbSubject.Text;
            item.Location = cbLocation.Text;
            item.Description = tbDescription.Text;

            // With all-day off, the picker's date and the time box are combined: the 5th plus text
            // "09:30" gives 5th 09:30; unparseable text gives midnight through GetTimeSpan.
            item.Start = chbAllDay.Checked ? dtpStartDate.Value.Date : dtpStartDate.Value.Date.Add(GetTimeSpan(cbStartTime));
            item.Finish = chbAllDay.Checked ? dtpFinishDate.Value.Date.AddDays(1) : dtpFinishDate.Value.Date.Add(GetTimeSpan(cbFinishTime)); 
            item.Kind = (ItemKind)cbShowAs.SelectedIndex;
            item.Label = (ItemLabel)cbCategory.SelectedIndex;

            item.AlarmInfo.Enabled = chbReminder.Checked;

            // A listed entry maps by index. Otherwise the typed text is parsed as a TimeSpan, such
            // as "00:45:00", and if parsing fails Advance keeps its old value.
            if (cbReminder.SelectedIndex >= 0 && cbReminder.SelectedIndex < EventViewConsts.Reminders.Length)
            {
                item.AlarmInfo.Advance = EventViewConsts.Reminders[cbReminder.SelectedIndex];
            }
            else
            {
                TimeSpan timeSpan;

                if (TimeSpan.TryParse(cbReminder.Text, out timeSpan)) item.AlarmInfo.Advance = timeSpan;
            }
        }

        #region IAppointmentDialog Members

        public DialogResult Execute(IEventView view, IEventItem item, bool allDay, bool allowRecurrence, bool showRecurrence)
        {
            this.view = view;
            this.item = item;
            this.allDay = allDay;
            this.showRecurrence = showRecurrence;

            // Recurrence controls are hidden, not disabled, when recurrence is not allowed.
            btRecurrence.Visible = allowRecurrence;
            toolStripSeparator3.Visible = allowRecurrence;

            FillControls();
            ControlsFromEvent();

            DialogResult result = ShowDialog();

            // Cancel and Abort return without copying; the caller decides what Abort means.
            if (result == DialogResult.OK) EventFromControls();

            return result;
        }

        #endregion

        #region Key handling messages

        /// <summary>
        /// Escape closes with Cancel before the base class sees the key.
        /// </summary>
        [UIPermission(SecurityAction.LinkDemand, Window = UIPermissionWindow.AllWindows)]
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
                Close();

                return true;
            }

            return base.ProcessDialogKey(keyData);
        }

        #endregion

        /// <summary>
        /// For all-day items both boxes show midnight and are disabled; otherwise they show the
        /// item's own start and finish times.
        /// </summary>
        void UpdateTime()
        {
            if (chbAllDay.Checked)
            {
                cbStartTime.Text = view.DateTimeFormat.GetTimeStr(DateTime.MinValue);
                cbFinishTime.Text = view.DateTimeFormat.GetTimeStr(DateTime.MinValue);
            }
            else
            {
                cbStartTime.Text = view.DateTimeFormat.GetTimeStr(item.Start);
                cbFinishTime.Text = view.DateTimeFormat.GetTimeStr(item.Finish);
            }

            cbStartTime.Enabled = !chbAllDay.Checked;
            cbFinishTime.Enabled = !chbAllDay.Checked;
        }

        /// <summary>
        /// No selection when the alarm is off. An Advance found in Reminders selects its index; any
        /// other span is shown as TimeSpan text, for example "00:45:00", which EventFromControls
        /// can parse back.
        /// </summary>
        void UpdateReminderIndex()
        {
            if (!item.AlarmInfo.Enabled)
            {
                cbReminder.SelectedIndex = -1;

                return;
            }

            for (int i = 0; i < EventViewConsts.Reminders.Length; i++)
            {
                if (EventViewConsts.Reminders[i] == item.AlarmInfo.Advance)
                {
                    cbReminder.SelectedIndex = i;
                    
                    return;
                }
            }

            cbReminder.Text = item.AlarmInfo.Advance.ToString();
        }

        void UpdateRecurrence()
        {
            // Caption and button state follow the item's recurrence type; a null item gets the
            // plain caption.
            if (item != null && item.Recurrence.RecurrenceType == RecurrenceType.Recurrence)
            {
                this.Text = StringConsts.RecurrentAppointmentCaption;
                btRecurrence.Checked = true;
            }
            else
            {
                this.Text = StringConsts.AppointmentCaption;
                btRecurrence.Checked = false;
            }
        }

        void ExecuteRecurrenceDialog()
        {
            // The recurrence dialog edits the same item, and it is disposed as soon as Execute
            // returns.
            IRecurrenceDialog dlgRec = new RecurrenceDialog();

            DialogResult result = dlgRec.Execute(item, view);
            ((IDisposable)dlgRec).Dispose();

            switch (result)
            {
                // On OK or Abort the dates, times and caption are reloaded from the item; the
                // finish uses the same one-day shift as ControlsFromEvent. Other results leave the
                // controls as they were.
                case DialogResult.OK:
                case DialogResult.Abort:
                    dtpStartDate.Value = item.Start;
                    dtpFinishDate.Value = chbAllDay.Checked ? (item.Finish.Subtract(item.Start).Days > 0 ? item.Finish.AddDays(-1) : item.Finish) : item.Finish;
                    UpdateTime();
                    UpdateRecurrence();
                    break;
            }
        }

        /// <summary>
        /// Only the time-of-day part of the parsed text is used; any date in it is ignored.
        /// </summary>
        static TimeSpan GetTimeSpan(ComboBox sender)
        {
            DateTime dateTime;

            return DateTime.TryParse(sender.Text, out dateTime) ? dateTime.TimeOfDay : TimeSpan.Zero;
        }

        #region Brushes
        IBrushItemStyle GetLabelBrush(int index)
        {
            // The item text is parsed back to the enum; ItemLabel.None gets no swatch, so only a
            // frame is drawn.
            object label = Enum.Parse(typeof(ItemLabel), cbCategory.Items[index].ToString());

            if (label != null && (ItemLabel)label != ItemLabel.None) return (view.Style as IEventViewStyle).GetLabelStyle((ItemLabel)label).BrushStyle;

            return null;
        }

        IBrushItemStyle GetItemKindBrush(int index)
        {
            object kind = Enum.Parse(typeof(ItemKind), cbShowAs.Items[index].ToString());
            if (kind != null) return (view.Style as IEventViewStyle).GetKindStyle((ItemKind)kind).BrushStyle;

            return null;
        }

        /// <summary>
        /// Layout: the swatch takes the left min(width, colorWidth) pixels shrunk by 2 on each
        /// side, and the text starts 2 pixels right of the swatch. Indexes outside the item list
        /// draw nothing.
        /// </summary>
        void DrawComboBox(ComboBox comboBox, DrawItemEventArgs e, IBrushItemStyle brushStyle)
        {
            if (e.Index < 0 || e.Index >= comboBox.Items.Count) return;

            e.DrawBackground();

            Graphics g = e.Graphics;

            if ((e.State & DrawItemState.Focus) != 0 && (e.State & DrawItemState.NoFocusRect) == 0) e.DrawFocusRectangle();

            Rectangle colorBarBounds = new Rectangle(e.Bounds.Left, e.Bounds.Top, Math.Min(e.Bounds.Width, colorWidth), e.Bounds.Height);

            colorBarBounds.Inflate(-2, -2);

            string text = comboBox.Items[e.Index].ToString();

            Rectangle textBounds = new Rectangle(colorBarBounds.Right + 2, e.Bounds.Top, e.Bounds.Width - colorBarBounds.Right - 2, e.Bounds.Height);

            // Hot-tracked items are filled with the highlight colour over the background.
            if ((e.State & DrawItemState.HotLight) != 0) g.FillRectangle(SystemBrushes.Highlight, e.Bounds);

            if (brushStyle != null)
            {
                // The brush style is initialised with the swatch bounds before its brush is used.
                brushStyle.Init(colorBarBounds);

                g.FillRectangle(brushStyle.Brush, colorBarBounds);
            }

            g.DrawRectangle(SystemPens.ControlText, colorBarBounds);

            g.DrawString(text, Font,
            (e.State & DrawItemState.Disabled) != 0 ? Brushes.Gray : (e.State & DrawItemState.Selected) != 0 ? SystemBrushes.HighlightText : SystemBrushes.ControlText,
            textBounds);
        }

        /// <summary>
        /// The Designer also wires cbShowAs to this handler, so the sender decides which brush
        /// lookup applies.
        /// </summary>
        private void cbCategory_DrawItem(object sender, DrawItemEventArgs e)
        {
            IBrushItemStyle brushStyle = sender == cbShowAs ? GetItemKindBrush(e.Index) : GetLabelBrush(e.Index);

            DrawComboBox((ComboBox)sender, e, brushStyle);
        }
        #endregion

        private void separator_Paint(object sender, PaintEventArgs e)
        {
            // Draws a sunken line along the top edge of the panel's client area.
            ControlPaint.DrawBorder3D(e.Graphics, ((Panel)sender).ClientRectangle, Border3DStyle.SunkenOuter, Border3DSide.Top);
        }

        /// <summary>
        /// The chosen path is written straight into the item's alarm info, not kept until Save.
        /// </summary>
        private void btSoundPath_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK) item.AlarmInfo.SoundPath = openFileDialog1.FileName;
        }


        #region Event handlers
        private void btRemove_Click(object sender, EventArgs e)
        {
            // Abort tells the caller that the user asked to remove the item.
            DialogResult = DialogResult.Abort;
            Close();
        }

        private void btSaveAndClose_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Wired to Click; CheckBox toggles Checked before raising Click, so UpdateTime sees the
        /// new state.
        /// </summary>
        private void chbAllDay_CheckedChanged(object sender, EventArgs e)
        {
            UpdateTime();
        }

        private void cbStartTime_SelectedValueChanged(object sender, EventArgs e)
        {
            // Keeps the date part of item.Start and replaces only its time, ignoring the date
            // picker.
            if (!chbAllDay.Checked) item.Start = item.Start.Date.Add(GetTimeSpan(cbStartTime));
        }

        private void cbFinishTime_SelectedValueChanged(object sender, EventArgs e)
        {
            // Same as the start handler, applied to item.Finish.
            if (!chbAllDay.Checked) item.Finish = item.Finish.Date.Add(GetTimeSpan(cbFinishTime));
        }

        private void btRecurrence_Click(object sender, EventArgs e)
        {
            ExecuteRecurrenceDialog();
        }

        private void AppointmentDialog_Shown(object sender, EventArgs e)
        {
            // Shown fires once the form is visible, so the recurrence dialog opens over it.
            if (showRecurrence) ExecuteRecurrenceDialog();
        }
        #endregion

    }
}
