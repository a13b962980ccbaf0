using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VelneNo.Scheduler.Dialogs
{
    partial class AppointmentDialog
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
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AppointmentDialog));
            this.openFileDialog1 = new OpenFileDialog();
            this.tbDescription = new TextBox();
            this.toolStrip1 = new ToolStrip();
            this.btSaveAndClose = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.btRecurrence = new ToolStripButton();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.btRemove = new ToolStripButton();
            this.panel2 = new Panel();
            this.cbCategory = new ComboBox();
            this.separator1 = new Panel();
            this.cbLocation = new ComboBox();
            this.tbSubject = new TextBox();
            this.laLocation = new Label();
            this.laSubject = new Label();
            this.laCategory = new Label();
            this.panel3 = new Panel();
            this.separator2 = new Panel();
            this.chbAllDay = new CheckBox();
            this.cbFinishTime = new ComboBox();
            this.cbStartTime = new ComboBox();
            this.dtpFinishDate = new DateTimePicker();
            this.dtpStartDate = new DateTimePicker();
            this.laFinish = new Label();
            this.laStart = new Label();
            this.panel1 = new Panel();
            this.chbReminder = new CheckBox();
            this.laShowAs = new Label();
            this.btSoundPath = new Button();
            this.imageList2 = new ImageList(this.components);
            this.cbShowAs = new ComboBox();
            this.cbReminder = new ComboBox();
            this.toolStrip1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "sound files (*.wav)|*.wav|All files (*.*)|*.*";
            // 
            // tbDescription
            // 
            this.tbDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tbDescription.Location = new Point(8, 48);
            this.tbDescription.Multiline = true;
            this.tbDescription.Name = "tbDescription";
            this.tbDescription.ScrollBars = ScrollBars.Vertical;
            this.tbDescription.Size = new Size(474, 170);
            this.tbDescription.TabIndex = 16;
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = SystemColors.Control;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.btSaveAndClose,
            this.toolStripSeparator1,
            this.btRecurrence,
            this.toolStripSeparator3,
            this.btRemove});
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(494, 25);
            this.toolStrip1.TabIndex = 17;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btSaveAndClose
            // 
            this.btSaveAndClose.Image = ((Image)(resources.GetObject("btSaveAndClose.Image")));
            this.btSaveAndClose.ImageTransparentColor = Color.Magenta;
            this.btSaveAndClose.Name = "btSaveAndClose";
            this.btSaveAndClose.Size = new Size(106, 22);
            this.btSaveAndClose.Text = "Save and Close";
            this.btSaveAndClose.Click += new System.EventHandler(this.btSaveAndClose_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 25);
            // 
            // btRecurrence
            // 
            this.btRecurrence.Image = ((Image)(resources.GetObject("btRecurrence.Image")));
            this.btRecurrence.ImageTransparentColor = Color.Magenta;
            this.btRecurrence.Name = "btRecurrence";
            this.btRecurrence.Size = new Size(86, 22);
            this.btRecurrence.Text = "Recurrence";
            this.btRecurrence.Click += new System.EventHandler(this.btRecurrence_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(6, 25);
            // 
            // btRemove
            // 
            this.btRemove.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btRemove.Image = ((Image)(resources.GetObject("btRemove.Image")));
            this.btRemove.ImageTransparentColor = Color.Magenta;
            this.btRemove.Name = "btRemove";
            this.btRemove.Size = new Size(23, 22);
            this.btRemove.Click += new System.EventHandler(this.btRemove_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = SystemColors.Control;
            this.panel2.Controls.Add(this.cbCategory);
            this.panel2.Controls.Add(this.separator1);
            this.panel2.Controls.Add(this.cbLocation);
            this.panel2.Controls.Add(this.tbSubject);
            this.panel2.Controls.Add(this.laLocation);
            this.panel2.Controls.Add(this.laSubject);
            this.panel2.Controls.Add(this.laCategory);
            this.panel2.Dock = DockStyle.Top;
            this.panel2.Location = new Point(0, 25);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(494, 69);
            this.panel2.TabIndex = 18;
            // 
            // cbCategory
            // 
            this.cbCategory.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cbCategory.DrawMode = DrawMode.OwnerDrawFixed;
            this.cbCategory.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbCategory.FormattingEnabled = true;
            this.cbCategory.Location = new Point(369, 34);
            this.cbCategory.Name = "cbCategory";
            this.cbCategory.Size = new Size(113, 21);
            this.cbCategory.TabIndex = 14;
            this.cbCategory.DrawItem += new DrawItemEventHandler(this.cbCategory_DrawItem);
            // 
            // separator1
            // 
            this.separator1.Dock = DockStyle.Bottom;
            this.separator1.Location = new Point(0, 67);
            this.separator1.Name = "separator1";
            this.separator1.Size = new Size(494, 2);
            this.separator1.TabIndex = 13;
            this.separator1.Paint += new PaintEventHandler(this.separator_Paint);
            // 
            // cbLocation
            // 
            this.cbLocation.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cbLocation.FormattingEnabled = true;
            this.cbLocation.Location = new Point(86, 34);
            this.cbLocation.Name = "cbLocation";
            this.cbLocation.Size = new Size(211, 21);
            this.cbLocation.TabIndex = 3;
            // 
            // tbSubject
            // 
            this.tbSubject.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tbSubject.Location = new Point(86, 8);
            this.tbSubject.Name = "tbSubject";
            this.tbSubject.Size = new Size(396, 20);
            this.tbSubject.TabIndex = 2;
            // 
            // laLocation
            // 
            this.laLocation.AutoSize = true;
            this.laLocation.Location = new Point(5, 37);
            this.laLocation.Name = "laLocation";
            this.laLocation.Size = new Size(51, 13);
            this.laLocation.TabIndex = 1;
            this.laLocation.Text = "Location:";
            // 
            // laSubject
            // 
            this.laSubject.AutoSize = true;
            this.laSubject.Location = new Point(5, 11);
            this.laSubject.Name = "laSubject";
            this.laSubject.Size = new Size(46, 13);
            this.laSubject.TabIndex = 0;
            this.laSubject.Text = "Subject:";
            // 
            // laCategory
            // 
            this.laCategory.AutoSize = true;
            this.laCategory.BackColor = Color.Transparent;
            this.laCategory.Location = new Point(312, 37);
            this.laCategory.Name = "laCategory";
            this.laCategory.Size = new Size(36, 13);
            this.laCategory.TabIndex = 11;
            this.laCategory.Text = "Label:";
            // 
            // panel3
            // 
            this.panel3.BackColor = SystemColors.Control;
            this.panel3.Controls.Add(this.separator2);
            this.panel3.Controls.Add(this.chbAllDay);
            this.panel3.Controls.Add(this.cbFinishTime);
            this.panel3.Controls.Add(this.cbStartTime);
            this.panel3.Controls.Add(this.dtpFinishDate);
            this.panel3.Controls.Add(this.dtpStartDate);
            this.panel3.Controls.Add(this.laFinish);
            this.panel3.Controls.Add(this.laStart);
            this.panel3.Dock = DockStyle.Top;
            this.panel3.Location = new Point(0, 94);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(494, 69);
            this.panel3.TabIndex = 19;
            // 
            // separator2
            // 
            this.separator2.BackColor = SystemColors.Control;
            this.separator2.Dock = DockStyle.Bottom;
            this.separator2.Location = new Point(0, 67);
            this.separator2.Name = "separator2";
            this.separator2.Size = new Size(494, 2);
            this.separator2.TabIndex = 14;
            // 
            // chbAllDay
            // 
            this.chbAllDay.AutoSize = true;
            this.chbAllDay.BackColor = Color.Transparent;
            this.chbAllDay.Location = new Point(369, 8);
            this.chbAllDay.Name = "chbAllDay";
            this.chbAllDay.Size = new Size(87, 17);
            this.chbAllDay.TabIndex = 7;
            this.chbAllDay.Text = "All day event";
            this.chbAllDay.UseVisualStyleBackColor = false;
            this.chbAllDay.Click += new System.EventHandler(this.chbAllDay_CheckedChanged);
            // 
            // cbFinishTime
            // 
            this.cbFinishTime.FormattingEnabled = true;
            this.cbFinishTime.IntegralHeight = false;
            this.cbFinishTime.Location = new Point(270, 33);
            this.cbFinishTime.Name = "cbFinishTime";
            this.cbFinishTime.Size = new Size(93, 21);
            this.cbFinishTime.TabIndex = 6;
            this.cbFinishTime.SelectedValueChanged += new System.EventHandler(this.cbFinishTime_SelectedValueChanged);
            // 
            // cbStartTime
            // 
            this.cbStartTime.FormattingEnabled = true;
            this.cbStartTime.IntegralHeight = false;
            this.cbStartTime.Location = new Point(270, 6);
            this.cbStartTime.Name = "cbStartTime";
            this.cbStartTime.Size = new Size(93, 21);
            this.cbStartTime.TabIndex = 5;
            this.cbStartTime.SelectedValueChanged += new System.EventHandler(this.cbStartTime_SelectedValueChanged);
            // 
            // dtpFinishDate
            // 
            this.dtpFinishDate.CustomFormat = "";
            this.dtpFinishDate.Format = DateTimePickerFormat.Short;
            this.dtpFinishDate.Location = new Point(86, 34);
            this.dtpFinishDate.Name = "dtpFinishDate";
            this.dtpFinishDate.Size = new Size(171, 20);
            this.dtpFinishDate.TabIndex = 4;
            // 
            // dtpStartDate
            // 
            this.dtpStartDate.CustomFormat = "";
            this.dtpStartDate.Format = DateTimePickerFormat.Short;
            this.dtpStartDate.Location = new Point(86, 8);
            this.dtpStartDate.Name = "dtpStartDate";
            this.dtpStartDate.Size = new Size(171, 20);
            this.dtpStartDate.TabIndex = 3;
            // 
            // laFinish
            // 
            this.laFinish.AutoSize = true;
            this.laFinish.BackColor = Color.Transparent;
            this.laFinish.Location = new Point(5, 38);
            this.laFinish.Name = "laFinish";
            this.laFinish.Size = new Size(26, 13);
            this.laFinish.TabIndex = 2;
            this.laFinish.Text = "End";
            // 
            // laStart
            // 
            this.laStart.AutoSize = true;
            this.laStart.BackColor = Color.Transparent;
            this.laStart.Location = new Point(5, 12);
            this.laStart.Name = "laStart";
            this.laStart.Size = new Size(32, 13);
            this.laStart.TabIndex = 1;
            this.laStart.Text = "Start:";
            // 
            // panel1
            // 
            this.panel1.BackColor = SystemColors.Control;
            this.panel1.Controls.Add(this.chbReminder);
            this.panel1.Controls.Add(this.laShowAs);
            this.panel1.Controls.Add(this.btSoundPath);
            this.panel1.Controls.Add(this.cbShowAs);
            this.panel1.Controls.Add(this.tbDescription);
            this.panel1.Controls.Add(this.cbReminder);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 163);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(494, 235);
            this.panel1.TabIndex = 20;
            // 
            // chbReminder
            // 
            this.chbReminder.AutoSize = true;
            this.chbReminder.Location = new Point(8, 12);
            this.chbReminder.Name = "chbReminder";
            this.chbReminder.Size = new Size(74, 17);
            this.chbReminder.TabIndex = 16;
            this.chbReminder.Text = "Reminder:";
            this.chbReminder.UseVisualStyleBackColor = true;
            // 
            // laShowAs
            // 
            this.laShowAs.AutoSize = true;
            this.laShowAs.BackColor = Color.Transparent;
            this.laShowAs.Location = new Point(312, 10);
            this.laShowAs.Name = "laShowAs";
            this.laShowAs.Size = new Size(51, 13);
            this.laShowAs.TabIndex = 1;
            this.laShowAs.Text = "Show as:";
            // 
            // btSoundPath
            // 
            this.btSoundPath.ImageIndex = 0;
            this.btSoundPath.ImageList = this.imageList2;
            this.btSoundPath.Location = new Point(233, 6);
            this.btSoundPath.Name = "btSoundPath";
            this.btSoundPath.Size = new Size(24, 24);
            this.btSoundPath.TabIndex = 15;
            this.btSoundPath.UseVisualStyleBackColor = true;
            this.btSoundPath.Click += new System.EventHandler(this.btSoundPath_Click);
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = Color.Fuchsia;
            this.imageList2.Images.SetKeyName(0, "reminder_16.bmp");
            // 
            // cbShowAs
            // 
            this.cbShowAs.DrawMode = DrawMode.OwnerDrawFixed;
            this.cbShowAs.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbShowAs.FormattingEnabled = true;
            this.cbShowAs.Location = new Point(369, 7);
            this.cbShowAs.Name = "cbShowAs";
            this.cbShowAs.Size = new Size(113, 21);
            this.cbShowAs.TabIndex = 6;
            this.cbShowAs.DrawItem += new DrawItemEventHandler(this.cbCategory_DrawItem);
            // 
            // cbReminder
            // 
            this.cbReminder.FormattingEnabled = true;
            this.cbReminder.IntegralHeight = false;
            this.cbReminder.Location = new Point(86, 8);
            this.cbReminder.Name = "cbReminder";
            this.cbReminder.Size = new Size(141, 21);
            this.cbReminder.TabIndex = 7;
            // 
            // AppointmentDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(494, 398);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "AppointmentDialog";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "AppointmentDialog";
            this.Shown += new System.EventHandler(this.AppointmentDialog_Shown);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private OpenFileDialog openFileDialog1;
        private TextBox tbDescription;
        private ToolStrip toolStrip1;
        private ToolStripButton btSaveAndClose;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton btRecurrence;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton btRemove;
        private Panel panel2;
        private ComboBox cbLocation;
        private TextBox tbSubject;
        private Label laLocation;
        private Label laSubject;
        private Panel panel3;
        private CheckBox chbAllDay;
        private ComboBox cbFinishTime;
        private ComboBox cbStartTime;
        private DateTimePicker dtpFinishDate;
        private DateTimePicker dtpStartDate;
        private Label laFinish;
        private Label laStart;
        private Panel panel1;
        private Label laShowAs;
        private Button btSoundPath;
        private ImageList imageList2;
        private ComboBox cbShowAs;
        private ComboBox cbReminder;
        private Label laCategory;
        private CheckBox chbReminder;
        private Panel separator1;
        private ComboBox cbCategory;
        private Panel separator2;
    }
}
