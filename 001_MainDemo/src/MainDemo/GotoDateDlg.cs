/*
 * A modal dialog that asks for a date and a view mode. Execute loads both controls from its
 * arguments, shows the form, and writes the choices back through the ref parameters only when OK
 * closes it.
 */
using System;
using System.Windows.Forms;

namespace VelneNo.Scheduler.Editors
{
  /// <summary>
  /// The "Go to date" dialog: a date and the view mode to show it in.
  /// </summary>
  public class GotoDateDlg : System.Windows.Forms.Form
  {
    private System.Windows.Forms.Label laDate;
    private System.Windows.Forms.DateTimePicker dtpDate;
    private System.Windows.Forms.Label laShowIn;
    private System.Windows.Forms.ComboBox cbViewMode;
    private System.Windows.Forms.Button btOk;
    private System.Windows.Forms.Button btCancel;

    public GotoDateDlg()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Shows the dialog with <paramref name="date"/> and the <paramref name="current"/> view mode;
    /// on OK returns the chosen date and view mode in <paramref name="date"/> and <paramref name="viewMode"/>.
    /// </summary>
    public DialogResult Execute(ViewMode current, ref DateTime date, ref ViewMode viewMode)
    {
      dtpDate.Value = date;
      // The combo index is the ViewMode value itself, so the four items must stay in the same
      // order as the enum.
      cbViewMode.SelectedIndex = (int)current;
      DialogResult result = ShowDialog();
      if (result == DialogResult.OK)
      {
        // Date drops the time of day, so the caller gets midnight of the chosen day.
        date = dtpDate.Value.Date;
        viewMode = (ViewMode)cbViewMode.SelectedIndex;
      }
      return result;
    }

    private void InitializeComponent()
    {
      this.laDate = new System.Windows.Forms.Label();
      this.dtpDate = new System.Windows.Forms.DateTimePicker();
      this.laShowIn = new System.Windows.Forms.Label();
      this.cbViewMode = new System.Windows.Forms.ComboBox();
      this.btOk = new System.Windows.Forms.Button();
      this.btCancel = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // laDate
      // 
      this.laDate.AutoSize = true;
      this.laDate.Location = new System.Drawing.Point(12, 16);
      this.laDate.Text = "&Date:";
      // 
      // dtpDate
      // 
      this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
      this.dtpDate.Location = new System.Drawing.Point(72, 12);
      this.dtpDate.Size = new System.Drawing.Size(160, 20);
      this.dtpDate.TabIndex = 0;
      // 
      // laShowIn
      // 
      this.laShowIn.AutoSize = true;
      this.laShowIn.Location = new System.Drawing.Point(12, 46);
      this.laShowIn.Text = "&Show in:";
      // 
      // cbViewMode
      // 
      this.cbViewMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbViewMode.Items.AddRange(new object[] {
            "Day Calendar",
            "Work Week Calendar",
            "Week Calendar",
            "Month Calendar"});
      this.cbViewMode.Location = new System.Drawing.Point(72, 42);
      this.cbViewMode.Size = new System.Drawing.Size(160, 21);
      this.cbViewMode.TabIndex = 1;
      // 
      // btOk
      // 
      this.btOk.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btOk.Location = new System.Drawing.Point(76, 78);
      this.btOk.Size = new System.Drawing.Size(75, 23);
      this.btOk.TabIndex = 2;
      this.btOk.Text = "OK";
      // 
      // btCancel
      // 
      this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btCancel.Location = new System.Drawing.Point(157, 78);
      this.btCancel.Size = new System.Drawing.Size(75, 23);
      this.btCancel.TabIndex = 3;
      this.btCancel.Text = "Cancel";
      // 
      // GotoDateDlg
      // 
      this.AcceptButton = this.btOk;
      this.CancelButton = this.btCancel;
      this.ClientSize = new System.Drawing.Size(244, 113);
      this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.laDate, this.dtpDate, this.laShowIn, this.cbViewMode, this.btOk, this.btCancel});
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Go To Date";
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
