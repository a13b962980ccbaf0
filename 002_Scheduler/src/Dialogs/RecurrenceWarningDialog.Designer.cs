using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VelneNo.Scheduler.Common;

namespace VelneNo.Scheduler.Dialogs
{
    partial class RecurrenceWarningDialog
    {
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.laMessage = new Label();
            this.rbOccurrence = new RadioButton();
            this.rbSeries = new RadioButton();
            this.btOk = new Button();
            this.btCancel = new Button();
            this.SuspendLayout();
            // 
            // laMessage
            // 
            this.laMessage.Location = new Point(12, 12);
            this.laMessage.Name = "laMessage";
            this.laMessage.Size = new Size(316, 42);
            this.laMessage.TabIndex = 0;
            // 
            // rbOccurrence
            // 
            this.rbOccurrence.Checked = true;
            this.rbOccurrence.Location = new Point(24, 60);
            this.rbOccurrence.Name = "rbOccurrence";
            this.rbOccurrence.Size = new Size(300, 20);
            this.rbOccurrence.TabIndex = 1;
            this.rbOccurrence.TabStop = true;
            // 
            // rbSeries
            // 
            this.rbSeries.Location = new Point(24, 84);
            this.rbSeries.Name = "rbSeries";
            this.rbSeries.Size = new Size(300, 20);
            this.rbSeries.TabIndex = 2;
            // 
            // btOk
            // 
            this.btOk.Location = new Point(92, 116);
            this.btOk.Name = "btOk";
            this.btOk.Size = new Size(75, 23);
            this.btOk.TabIndex = 3;
            this.btOk.Text = StringConsts.OKCaption_RecurrenceWarningDlg;
            this.btOk.Click += new System.EventHandler(this.btOk_Click);
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = DialogResult.Cancel;
            this.btCancel.Location = new Point(173, 116);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new Size(75, 23);
            this.btCancel.TabIndex = 4;
            this.btCancel.Text = StringConsts.CancelCaption_RecurrenceWarningDlg;
            // 
            // RecurrenceWarningDialog
            // 
            this.AcceptButton = this.btOk;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new Size(340, 151);
            this.Controls.Add(this.laMessage);
            this.Controls.Add(this.rbOccurrence);
            this.Controls.Add(this.rbSeries);
            this.Controls.Add(this.btOk);
            this.Controls.Add(this.btCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RecurrenceWarningDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        #endregion

        private Label laMessage;
        private RadioButton rbOccurrence;
        private RadioButton rbSeries;
        private Button btOk;
        private Button btCancel;
    }
}
