/*
 * Shows a modal choice between one occurrence of a recurring event and its whole series, for
 * either opening or deleting it. The choice comes back as a DialogResult. Execute sets the
 * captions for the chosen mode and puts the item's Text into the message; btOk_Click turns the
 * selected radio button into the result.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using VelneNo.Scheduler.Server;
using VelneNo.Scheduler.Common;

namespace VelneNo.Scheduler.Dialogs
{
    public partial class RecurrenceWarningDialog : Form, IRecurrenceWarningDialog
    {
        public RecurrenceWarningDialog()
        {
            InitializeComponent();
        }

        #region IRecurrenceWarningDialog Members

        /// <summary>
        /// Asks whether to open (edit) or remove the occurrence or the series:
        /// Yes = the series, No = this occurrence, Cancel = nothing.
        /// </summary>
        public DialogResult Execute(IEventItem item, bool edit)
        {
            Text = edit ? StringConsts.OpenRecurrent_RecurrenceWarningDlg : StringConsts.DeleteRecurrent_RecurrenceWarningDlg;
            laMessage.Text = String.Format(CultureInfo.CurrentCulture,
                edit ? StringConsts.OpenRecurrentLabel_RecurrenceWarningDlg : StringConsts.DeleteRecurrentLabel_RecurrenceWarningDlg, item.Text);
            rbOccurrence.Text = edit ? StringConsts.OpenCopy_RecurrenceWarningDlg : StringConsts.DeleteCopy_RecurrenceWarningDlg;
            rbSeries.Text = edit ? StringConsts.OpenAll_RecurrenceWarningDlg : StringConsts.DeleteAll_RecurrenceWarningDlg;
            // Each call starts on the single-occurrence choice, even when the form instance is
            // reused after the series was picked.
            rbOccurrence.Checked = true;

            return ShowDialog();
        }

        #endregion

        #region Event handlers
        private void btOk_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal form, and the value becomes the return value
            // of ShowDialog in Execute.
            DialogResult = rbSeries.Checked ? DialogResult.Yes : DialogResult.No;
        }
        #endregion
    }
}
