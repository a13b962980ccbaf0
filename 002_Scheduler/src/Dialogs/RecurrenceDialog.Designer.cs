using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VelneNo.Scheduler.Common;

namespace VelneNo.Scheduler.Dialogs
{
    partial class RecurrenceDialog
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
            this.gbTime = new GroupBox();
            this.laStart = new Label();
            this.cbStartTime = new ComboBox();
            this.laEnd = new Label();
            this.cbEndTime = new ComboBox();
            this.laDuration = new Label();
            this.laDurationValue = new Label();
            this.gbRepeat = new GroupBox();
            this.rbDaily = new RadioButton();
            this.rbWeekly = new RadioButton();
            this.rbMonthly = new RadioButton();
            this.rbYearly = new RadioButton();
            this.separator1 = new Panel();
            this.pnDaily = new Panel();
            this.pnWeekly = new Panel();
            this.pnMonthly = new Panel();
            this.pnYearly = new Panel();
            this.rbEveryDay = new RadioButton();
            this.nudDayInterval = new NumericUpDown();
            this.laDays = new Label();
            this.rbEveryWeekDay = new RadioButton();
            this.laEveryWeek = new Label();
            this.nudWeekInterval = new NumericUpDown();
            this.laWeeks = new Label();
            this.chbSunday = new CheckBox();
            this.chbMonday = new CheckBox();
            this.chbTuesday = new CheckBox();
            this.chbWednesday = new CheckBox();
            this.chbThursday = new CheckBox();
            this.chbFriday = new CheckBox();
            this.chbSaturday = new CheckBox();
            this.rbMonthDay = new RadioButton();
            this.nudDayOfMonth = new NumericUpDown();
            this.laOfEvery1 = new Label();
            this.nudMonthInterval1 = new NumericUpDown();
            this.laMonths1 = new Label();
            this.rbMonthThe = new RadioButton();
            this.cbMonthInstance = new ComboBox();
            this.cbMonthDayKind = new ComboBox();
            this.laOfEvery2 = new Label();
            this.nudMonthInterval2 = new NumericUpDown();
            this.laMonths2 = new Label();
            this.laEveryYear = new Label();
            this.nudYearInterval = new NumericUpDown();
            this.laYears = new Label();
            this.rbYearOn = new RadioButton();
            this.cbYearMonth1 = new ComboBox();
            this.nudYearDay = new NumericUpDown();
            this.rbYearOnThe = new RadioButton();
            this.cbYearInstance = new ComboBox();
            this.cbYearDayKind = new ComboBox();
            this.laOf = new Label();
            this.cbYearMonth2 = new ComboBox();
            this.gbRange = new GroupBox();
            this.laRangeStart = new Label();
            this.dtpRangeStart = new DateTimePicker();
            this.rbNoEnd = new RadioButton();
            this.rbEndAfter = new RadioButton();
            this.nudCount = new NumericUpDown();
            this.laOccurrences = new Label();
            this.rbEndBy = new RadioButton();
            this.dtpEndBy = new DateTimePicker();
            this.btOk = new Button();
            this.btCancel = new Button();
            this.btRemove = new Button();
            this.gbTime.SuspendLayout();
            this.gbRepeat.SuspendLayout();
            this.pnDaily.SuspendLayout();
            this.pnWeekly.SuspendLayout();
            this.pnMonthly.SuspendLayout();
            this.pnYearly.SuspendLayout();
            this.gbRange.SuspendLayout();
            ((ISupportInitialize)(this.nudDayInterval)).BeginInit();
            ((ISupportInitialize)(this.nudWeekInterval)).BeginInit();
            ((ISupportInitialize)(this.nudDayOfMonth)).BeginInit();
            ((ISupportInitialize)(this.nudMonthInterval1)).BeginInit();
            ((ISupportInitialize)(this.nudMonthInterval2)).BeginInit();
            ((ISupportInitialize)(this.nudYearInterval)).BeginInit();
            ((ISupportInitialize)(this.nudYearDay)).BeginInit();
            ((ISupportInitialize)(this.nudCount)).BeginInit();
            this.SuspendLayout();
            // 
            // gbTime
            // 
            this.gbTime.Controls.Add(this.laStart);
            this.gbTime.Controls.Add(this.cbStartTime);
            this.gbTime.Controls.Add(this.laEnd);
            this.gbTime.Controls.Add(this.cbEndTime);
            this.gbTime.Controls.Add(this.laDuration);
            this.gbTime.Controls.Add(this.laDurationValue);
            this.gbTime.Location = new Point(8, 8);
            this.gbTime.Name = "gbTime";
            this.gbTime.Size = new Size(464, 52);
            this.gbTime.TabIndex = 0;
            this.gbTime.Text = StringConsts.AppTimeCaption;
            // 
            // laStart
            // 
            this.laStart.Location = new Point(8, 23);
            this.laStart.Name = "laStart";
            this.laStart.Size = new Size(40, 13);
            this.laStart.TabIndex = 0;
            this.laStart.AutoSize = true;
            this.laStart.Text = StringConsts.StartCaption_RecurrenceDlg;
            // 
            // cbStartTime
            // 
            this.cbStartTime.Location = new Point(54, 19);
            this.cbStartTime.Name = "cbStartTime";
            this.cbStartTime.Size = new Size(90, 21);
            this.cbStartTime.TabIndex = 1;
            this.cbStartTime.IntegralHeight = false;
            this.cbStartTime.TextChanged += new System.EventHandler(this.cbTime_TextChanged);
            // 
            // laEnd
            // 
            this.laEnd.Location = new Point(158, 23);
            this.laEnd.Name = "laEnd";
            this.laEnd.Size = new Size(40, 13);
            this.laEnd.TabIndex = 2;
            this.laEnd.AutoSize = true;
            this.laEnd.Text = StringConsts.EndCaption_RecurrenceDlg;
            // 
            // cbEndTime
            // 
            this.cbEndTime.Location = new Point(200, 19);
            this.cbEndTime.Name = "cbEndTime";
            this.cbEndTime.Size = new Size(90, 21);
            this.cbEndTime.TabIndex = 3;
            this.cbEndTime.IntegralHeight = false;
            this.cbEndTime.TextChanged += new System.EventHandler(this.cbTime_TextChanged);
            // 
            // laDuration
            // 
            this.laDuration.Location = new Point(304, 23);
            this.laDuration.Name = "laDuration";
            this.laDuration.Size = new Size(60, 13);
            this.laDuration.TabIndex = 4;
            this.laDuration.AutoSize = true;
            this.laDuration.Text = StringConsts.DurationCaption_RecurrenceDlg;
            // 
            // laDurationValue
            // 
            this.laDurationValue.Location = new Point(364, 23);
            this.laDurationValue.Name = "laDurationValue";
            this.laDurationValue.Size = new Size(90, 13);
            this.laDurationValue.TabIndex = 5;
            this.laDurationValue.AutoSize = true;
            // 
            // gbRepeat
            // 
            this.gbRepeat.Controls.Add(this.rbDaily);
            this.gbRepeat.Controls.Add(this.rbWeekly);
            this.gbRepeat.Controls.Add(this.rbMonthly);
            this.gbRepeat.Controls.Add(this.rbYearly);
            this.gbRepeat.Controls.Add(this.separator1);
            this.gbRepeat.Controls.Add(this.pnDaily);
            this.gbRepeat.Controls.Add(this.pnWeekly);
            this.gbRepeat.Controls.Add(this.pnMonthly);
            this.gbRepeat.Controls.Add(this.pnYearly);
            this.gbRepeat.Location = new Point(8, 66);
            this.gbRepeat.Name = "gbRepeat";
            this.gbRepeat.Size = new Size(464, 128);
            this.gbRepeat.TabIndex = 1;
            this.gbRepeat.Text = StringConsts.RepeatCaption;
            // 
            // rbDaily
            // 
            this.rbDaily.Location = new Point(10, 20);
            this.rbDaily.Name = "rbDaily";
            this.rbDaily.Size = new Size(80, 17);
            this.rbDaily.TabIndex = 0;
            this.rbDaily.Text = StringConsts.DailyCaption;
            this.rbDaily.CheckedChanged += new System.EventHandler(this.rbPattern_CheckedChanged);
            // 
            // rbWeekly
            // 
            this.rbWeekly.Location = new Point(10, 44);
            this.rbWeekly.Name = "rbWeekly";
            this.rbWeekly.Size = new Size(80, 17);
            this.rbWeekly.TabIndex = 1;
            this.rbWeekly.Text = StringConsts.WeeklyCaption;
            this.rbWeekly.CheckedChanged += new System.EventHandler(this.rbPattern_CheckedChanged);
            // 
            // rbMonthly
            // 
            this.rbMonthly.Location = new Point(10, 68);
            this.rbMonthly.Name = "rbMonthly";
            this.rbMonthly.Size = new Size(80, 17);
            this.rbMonthly.TabIndex = 2;
            this.rbMonthly.Text = StringConsts.MonthlyCaption;
            this.rbMonthly.CheckedChanged += new System.EventHandler(this.rbPattern_CheckedChanged);
            // 
            // rbYearly
            // 
            this.rbYearly.Location = new Point(10, 92);
            this.rbYearly.Name = "rbYearly";
            this.rbYearly.Size = new Size(80, 17);
            this.rbYearly.TabIndex = 3;
            this.rbYearly.Text = StringConsts.YearlyCaption;
            this.rbYearly.CheckedChanged += new System.EventHandler(this.rbPattern_CheckedChanged);
            // 
            // separator1
            // 
            this.separator1.Location = new Point(94, 18);
            this.separator1.Name = "separator1";
            this.separator1.Size = new Size(2, 98);
            this.separator1.TabIndex = 4;
            this.separator1.BorderStyle = BorderStyle.Fixed3D;
            // 
            // pnDaily
            // 
            this.pnDaily.Controls.Add(this.rbEveryDay);
            this.pnDaily.Controls.Add(this.nudDayInterval);
            this.pnDaily.Controls.Add(this.laDays);
            this.pnDaily.Controls.Add(this.rbEveryWeekDay);
            this.pnDaily.Location = new Point(104, 16);
            this.pnDaily.Name = "pnDaily";
            this.pnDaily.Size = new Size(354, 104);
            this.pnDaily.TabIndex = 5;
            // 
            // pnWeekly
            // 
            this.pnWeekly.Controls.Add(this.laEveryWeek);
            this.pnWeekly.Controls.Add(this.nudWeekInterval);
            this.pnWeekly.Controls.Add(this.laWeeks);
            this.pnWeekly.Controls.Add(this.chbSunday);
            this.pnWeekly.Controls.Add(this.chbMonday);
            this.pnWeekly.Controls.Add(this.chbTuesday);
            this.pnWeekly.Controls.Add(this.chbWednesday);
            this.pnWeekly.Controls.Add(this.chbThursday);
            this.pnWeekly.Controls.Add(this.chbFriday);
            this.pnWeekly.Controls.Add(this.chbSaturday);
            this.pnWeekly.Location = new Point(104, 16);
            this.pnWeekly.Name = "pnWeekly";
            this.pnWeekly.Size = new Size(354, 104);
            this.pnWeekly.TabIndex = 6;
            // 
            // pnMonthly
            // 
            this.pnMonthly.Controls.Add(this.rbMonthDay);
            this.pnMonthly.Controls.Add(this.nudDayOfMonth);
            this.pnMonthly.Controls.Add(this.laOfEvery1);
            this.pnMonthly.Controls.Add(this.nudMonthInterval1);
            this.pnMonthly.Controls.Add(this.laMonths1);
            this.pnMonthly.Controls.Add(this.rbMonthThe);
            this.pnMonthly.Controls.Add(this.cbMonthInstance);
            this.pnMonthly.Controls.Add(this.cbMonthDayKind);
            this.pnMonthly.Controls.Add(this.laOfEvery2);
            this.pnMonthly.Controls.Add(this.nudMonthInterval2);
            this.pnMonthly.Controls.Add(this.laMonths2);
            this.pnMonthly.Location = new Point(104, 16);
            this.pnMonthly.Name = "pnMonthly";
            this.pnMonthly.Size = new Size(354, 104);
            this.pnMonthly.TabIndex = 7;
            // 
            // pnYearly
            // 
            this.pnYearly.Controls.Add(this.laEveryYear);
            this.pnYearly.Controls.Add(this.nudYearInterval);
            this.pnYearly.Controls.Add(this.laYears);
            this.pnYearly.Controls.Add(this.rbYearOn);
            this.pnYearly.Controls.Add(this.cbYearMonth1);
            this.pnYearly.Controls.Add(this.nudYearDay);
            this.pnYearly.Controls.Add(this.rbYearOnThe);
            this.pnYearly.Controls.Add(this.cbYearInstance);
            this.pnYearly.Controls.Add(this.cbYearDayKind);
            this.pnYearly.Controls.Add(this.laOf);
            this.pnYearly.Controls.Add(this.cbYearMonth2);
            this.pnYearly.Location = new Point(104, 16);
            this.pnYearly.Name = "pnYearly";
            this.pnYearly.Size = new Size(354, 104);
            this.pnYearly.TabIndex = 8;
            // 
            // rbEveryDay
            // 
            this.rbEveryDay.Location = new Point(0, 6);
            this.rbEveryDay.Name = "rbEveryDay";
            this.rbEveryDay.Size = new Size(56, 17);
            this.rbEveryDay.TabIndex = 0;
            this.rbEveryDay.Text = StringConsts.EveryDayCaption;
            // 
            // nudDayInterval
            // 
            this.nudDayInterval.Location = new Point(60, 4);
            this.nudDayInterval.Name = "nudDayInterval";
            this.nudDayInterval.Size = new Size(48, 20);
            this.nudDayInterval.TabIndex = 1;
            this.nudDayInterval.Minimum = 1;
            this.nudDayInterval.Maximum = 999;
            // 
            // laDays
            // 
            this.laDays.Location = new Point(114, 7);
            this.laDays.Name = "laDays";
            this.laDays.Size = new Size(40, 13);
            this.laDays.TabIndex = 2;
            this.laDays.AutoSize = true;
            this.laDays.Text = StringConsts.DaysCaption;
            // 
            // rbEveryWeekDay
            // 
            this.rbEveryWeekDay.Location = new Point(0, 32);
            this.rbEveryWeekDay.Name = "rbEveryWeekDay";
            this.rbEveryWeekDay.Size = new Size(160, 17);
            this.rbEveryWeekDay.TabIndex = 3;
            this.rbEveryWeekDay.Text = StringConsts.EveryWeekDayCaption;
            // 
            // laEveryWeek
            // 
            this.laEveryWeek.Location = new Point(0, 7);
            this.laEveryWeek.Name = "laEveryWeek";
            this.laEveryWeek.Size = new Size(40, 13);
            this.laEveryWeek.TabIndex = 0;
            this.laEveryWeek.AutoSize = true;
            this.laEveryWeek.Text = StringConsts.EveryWeekCaption;
            // 
            // nudWeekInterval
            // 
            this.nudWeekInterval.Location = new Point(60, 4);
            this.nudWeekInterval.Name = "nudWeekInterval";
            this.nudWeekInterval.Size = new Size(48, 20);
            this.nudWeekInterval.TabIndex = 1;
            this.nudWeekInterval.Minimum = 1;
            this.nudWeekInterval.Maximum = 999;
            // 
            // laWeeks
            // 
            this.laWeeks.Location = new Point(114, 7);
            this.laWeeks.Name = "laWeeks";
            this.laWeeks.Size = new Size(50, 13);
            this.laWeeks.TabIndex = 2;
            this.laWeeks.AutoSize = true;
            this.laWeeks.Text = StringConsts.WeeksCaption;
            // 
            // chbSunday
            // 
            this.chbSunday.Location = new Point(0, 34);
            this.chbSunday.Name = "chbSunday";
            this.chbSunday.Size = new Size(86, 17);
            this.chbSunday.TabIndex = 3;
            this.chbSunday.Text = StringConsts.SundayCaption;
            // 
            // chbMonday
            // 
            this.chbMonday.Location = new Point(88, 34);
            this.chbMonday.Name = "chbMonday";
            this.chbMonday.Size = new Size(86, 17);
            this.chbMonday.TabIndex = 4;
            this.chbMonday.Text = StringConsts.MondayCaption;
            // 
            // chbTuesday
            // 
            this.chbTuesday.Location = new Point(176, 34);
            this.chbTuesday.Name = "chbTuesday";
            this.chbTuesday.Size = new Size(86, 17);
            this.chbTuesday.TabIndex = 5;
            this.chbTuesday.Text = StringConsts.TuesdayCaption;
            // 
            // chbWednesday
            // 
            this.chbWednesday.Location = new Point(264, 34);
            this.chbWednesday.Name = "chbWednesday";
            this.chbWednesday.Size = new Size(86, 17);
            this.chbWednesday.TabIndex = 6;
            this.chbWednesday.Text = StringConsts.WednesdayCaption;
            // 
            // chbThursday
            // 
            this.chbThursday.Location = new Point(0, 58);
            this.chbThursday.Name = "chbThursday";
            this.chbThursday.Size = new Size(86, 17);
            this.chbThursday.TabIndex = 7;
            this.chbThursday.Text = StringConsts.ThursdayCaption;
            // 
            // chbFriday
            // 
            this.chbFriday.Location = new Point(88, 58);
            this.chbFriday.Name = "chbFriday";
            this.chbFriday.Size = new Size(86, 17);
            this.chbFriday.TabIndex = 8;
            this.chbFriday.Text = StringConsts.FridayCaption;
            // 
            // chbSaturday
            // 
            this.chbSaturday.Location = new Point(176, 58);
            this.chbSaturday.Name = "chbSaturday";
            this.chbSaturday.Size = new Size(86, 17);
            this.chbSaturday.TabIndex = 9;
            this.chbSaturday.Text = StringConsts.SaturdayCaption;
            // 
            // rbMonthDay
            // 
            this.rbMonthDay.Location = new Point(0, 6);
            this.rbMonthDay.Name = "rbMonthDay";
            this.rbMonthDay.Size = new Size(50, 17);
            this.rbMonthDay.TabIndex = 0;
            this.rbMonthDay.Text = StringConsts.DayCaption;
            // 
            // nudDayOfMonth
            // 
            this.nudDayOfMonth.Location = new Point(60, 4);
            this.nudDayOfMonth.Name = "nudDayOfMonth";
            this.nudDayOfMonth.Size = new Size(48, 20);
            this.nudDayOfMonth.TabIndex = 1;
            this.nudDayOfMonth.Minimum = 1;
            this.nudDayOfMonth.Maximum = 31;
            // 
            // laOfEvery1
            // 
            this.laOfEvery1.Location = new Point(114, 7);
            this.laOfEvery1.Name = "laOfEvery1";
            this.laOfEvery1.Size = new Size(50, 13);
            this.laOfEvery1.TabIndex = 2;
            this.laOfEvery1.AutoSize = true;
            this.laOfEvery1.Text = StringConsts.OfEvery1Caption;
            // 
            // nudMonthInterval1
            // 
            this.nudMonthInterval1.Location = new Point(168, 4);
            this.nudMonthInterval1.Name = "nudMonthInterval1";
            this.nudMonthInterval1.Size = new Size(48, 20);
            this.nudMonthInterval1.TabIndex = 3;
            this.nudMonthInterval1.Minimum = 1;
            this.nudMonthInterval1.Maximum = 999;
            // 
            // laMonths1
            // 
            this.laMonths1.Location = new Point(222, 7);
            this.laMonths1.Name = "laMonths1";
            this.laMonths1.Size = new Size(60, 13);
            this.laMonths1.TabIndex = 4;
            this.laMonths1.AutoSize = true;
            this.laMonths1.Text = StringConsts.Months1Caption;
            // 
            // rbMonthThe
            // 
            this.rbMonthThe.Location = new Point(0, 34);
            this.rbMonthThe.Name = "rbMonthThe";
            this.rbMonthThe.Size = new Size(50, 17);
            this.rbMonthThe.TabIndex = 5;
            this.rbMonthThe.Text = StringConsts.TheDayCaption;
            // 
            // cbMonthInstance
            // 
            this.cbMonthInstance.Location = new Point(60, 32);
            this.cbMonthInstance.Name = "cbMonthInstance";
            this.cbMonthInstance.Size = new Size(70, 21);
            this.cbMonthInstance.TabIndex = 6;
            this.cbMonthInstance.DropDownStyle = ComboBoxStyle.DropDownList;
            // 
            // cbMonthDayKind
            // 
            this.cbMonthDayKind.Location = new Point(136, 32);
            this.cbMonthDayKind.Name = "cbMonthDayKind";
            this.cbMonthDayKind.Size = new Size(100, 21);
            this.cbMonthDayKind.TabIndex = 7;
            this.cbMonthDayKind.DropDownStyle = ComboBoxStyle.DropDownList;
            // 
            // laOfEvery2
            // 
            this.laOfEvery2.Location = new Point(60, 63);
            this.laOfEvery2.Name = "laOfEvery2";
            this.laOfEvery2.Size = new Size(50, 13);
            this.laOfEvery2.TabIndex = 8;
            this.laOfEvery2.AutoSize = true;
            this.laOfEvery2.Text = StringConsts.OfEvery2Caption;
            // 
            // nudMonthInterval2
            // 
            this.nudMonthInterval2.Location = new Point(114, 60);
            this.nudMonthInterval2.Name = "nudMonthInterval2";
            this.nudMonthInterval2.Size = new Size(48, 20);
            this.nudMonthInterval2.TabIndex = 9;
            this.nudMonthInterval2.Minimum = 1;
            this.nudMonthInterval2.Maximum = 999;
            // 
            // laMonths2
            // 
            this.laMonths2.Location = new Point(168, 63);
            this.laMonths2.Name = "laMonths2";
            this.laMonths2.Size = new Size(60, 13);
            this.laMonths2.TabIndex = 10;
            this.laMonths2.AutoSize = true;
            this.laMonths2.Text = StringConsts.Months2Caption;
            // 
            // laEveryYear
            // 
            this.laEveryYear.Location = new Point(0, 7);
            this.laEveryYear.Name = "laEveryYear";
            this.laEveryYear.Size = new Size(40, 13);
            this.laEveryYear.TabIndex = 0;
            this.laEveryYear.AutoSize = true;
            this.laEveryYear.Text = StringConsts.EveryYearCaption;
            // 
            // nudYearInterval
            // 
            this.nudYearInterval.Location = new Point(60, 4);
            this.nudYearInterval.Name = "nudYearInterval";
            this.nudYearInterval.Size = new Size(48, 20);
            this.nudYearInterval.TabIndex = 1;
            this.nudYearInterval.Minimum = 1;
            this.nudYearInterval.Maximum = 999;
            // 
            // laYears
            // 
            this.laYears.Location = new Point(114, 7);
            this.laYears.Name = "laYears";
            this.laYears.Size = new Size(50, 13);
            this.laYears.TabIndex = 2;
            this.laYears.AutoSize = true;
            this.laYears.Text = StringConsts.YearsCaption;
            // 
            // rbYearOn
            // 
            this.rbYearOn.Location = new Point(0, 34);
            this.rbYearOn.Name = "rbYearOn";
            this.rbYearOn.Size = new Size(56, 17);
            this.rbYearOn.TabIndex = 3;
            this.rbYearOn.Text = StringConsts.OnYearCaption;
            // 
            // cbYearMonth1
            // 
            this.cbYearMonth1.Location = new Point(60, 32);
            this.cbYearMonth1.Name = "cbYearMonth1";
            this.cbYearMonth1.Size = new Size(100, 21);
            this.cbYearMonth1.TabIndex = 4;
            this.cbYearMonth1.DropDownStyle = ComboBoxStyle.DropDownList;
            // 
            // nudYearDay
            // 
            this.nudYearDay.Location = new Point(166, 32);
            this.nudYearDay.Name = "nudYearDay";
            this.nudYearDay.Size = new Size(48, 20);
            this.nudYearDay.TabIndex = 5;
            this.nudYearDay.Minimum = 1;
            this.nudYearDay.Maximum = 31;
            // 
            // rbYearOnThe
            // 
            this.rbYearOnThe.Location = new Point(0, 62);
            this.rbYearOnThe.Name = "rbYearOnThe";
            this.rbYearOnThe.Size = new Size(56, 17);
            this.rbYearOnThe.TabIndex = 6;
            this.rbYearOnThe.Text = StringConsts.OnTheYearCaption;
            // 
            // cbYearInstance
            // 
            this.cbYearInstance.Location = new Point(60, 60);
            this.cbYearInstance.Name = "cbYearInstance";
            this.cbYearInstance.Size = new Size(70, 21);
            this.cbYearInstance.TabIndex = 7;
            this.cbYearInstance.DropDownStyle = ComboBoxStyle.DropDownList;
            // 
            // cbYearDayKind
            // 
            this.cbYearDayKind.Location = new Point(136, 60);
            this.cbYearDayKind.Name = "cbYearDayKind";
            this.cbYearDayKind.Size = new Size(100, 21);
            this.cbYearDayKind.TabIndex = 8;
            this.cbYearDayKind.DropDownStyle = ComboBoxStyle.DropDownList;
            // 
            // laOf
            // 
            this.laOf.Location = new Point(242, 63);
            this.laOf.Name = "laOf";
            this.laOf.Size = new Size(20, 13);
            this.laOf.TabIndex = 9;
            this.laOf.AutoSize = true;
            this.laOf.Text = StringConsts.OfCaption;
            // 
            // cbYearMonth2
            // 
            this.cbYearMonth2.Location = new Point(262, 60);
            this.cbYearMonth2.Name = "cbYearMonth2";
            this.cbYearMonth2.Size = new Size(88, 21);
            this.cbYearMonth2.TabIndex = 10;
            this.cbYearMonth2.DropDownStyle = ComboBoxStyle.DropDownList;
            // 
            // gbRange
            // 
            this.gbRange.Controls.Add(this.laRangeStart);
            this.gbRange.Controls.Add(this.dtpRangeStart);
            this.gbRange.Controls.Add(this.rbNoEnd);
            this.gbRange.Controls.Add(this.rbEndAfter);
            this.gbRange.Controls.Add(this.nudCount);
            this.gbRange.Controls.Add(this.laOccurrences);
            this.gbRange.Controls.Add(this.rbEndBy);
            this.gbRange.Controls.Add(this.dtpEndBy);
            this.gbRange.Location = new Point(8, 200);
            this.gbRange.Name = "gbRange";
            this.gbRange.Size = new Size(464, 100);
            this.gbRange.TabIndex = 2;
            this.gbRange.Text = StringConsts.RangeOfRecurrenceCaption;
            // 
            // laRangeStart
            // 
            this.laRangeStart.Location = new Point(8, 23);
            this.laRangeStart.Name = "laRangeStart";
            this.laRangeStart.Size = new Size(40, 13);
            this.laRangeStart.TabIndex = 0;
            this.laRangeStart.AutoSize = true;
            this.laRangeStart.Text = StringConsts.RepeatStartCaption;
            // 
            // dtpRangeStart
            // 
            this.dtpRangeStart.Location = new Point(54, 19);
            this.dtpRangeStart.Name = "dtpRangeStart";
            this.dtpRangeStart.Size = new Size(180, 20);
            this.dtpRangeStart.TabIndex = 1;
            // 
            // rbNoEnd
            // 
            this.rbNoEnd.Location = new Point(246, 20);
            this.rbNoEnd.Name = "rbNoEnd";
            this.rbNoEnd.Size = new Size(100, 17);
            this.rbNoEnd.TabIndex = 2;
            this.rbNoEnd.Text = StringConsts.NoEndDateCaption;
            // 
            // rbEndAfter
            // 
            this.rbEndAfter.Location = new Point(246, 46);
            this.rbEndAfter.Name = "rbEndAfter";
            this.rbEndAfter.Size = new Size(84, 17);
            this.rbEndAfter.TabIndex = 3;
            this.rbEndAfter.Text = StringConsts.EndAfterCaption;
            // 
            // nudCount
            // 
            this.nudCount.Location = new Point(332, 44);
            this.nudCount.Name = "nudCount";
            this.nudCount.Size = new Size(48, 20);
            this.nudCount.TabIndex = 4;
            this.nudCount.Minimum = 1;
            this.nudCount.Maximum = 999;
            // 
            // laOccurrences
            // 
            this.laOccurrences.Location = new Point(386, 47);
            this.laOccurrences.Name = "laOccurrences";
            this.laOccurrences.Size = new Size(70, 13);
            this.laOccurrences.TabIndex = 5;
            this.laOccurrences.AutoSize = true;
            this.laOccurrences.Text = StringConsts.OccurrencesCaption;
            // 
            // rbEndBy
            // 
            this.rbEndBy.Location = new Point(246, 72);
            this.rbEndBy.Name = "rbEndBy";
            this.rbEndBy.Size = new Size(84, 17);
            this.rbEndBy.TabIndex = 6;
            this.rbEndBy.Text = StringConsts.EndByCaption;
            // 
            // dtpEndBy
            // 
            this.dtpEndBy.Location = new Point(332, 70);
            this.dtpEndBy.Name = "dtpEndBy";
            this.dtpEndBy.Size = new Size(124, 20);
            this.dtpEndBy.TabIndex = 7;
            this.dtpEndBy.Format = DateTimePickerFormat.Short;
            // 
            // btOk
            // 
            this.btOk.Location = new Point(110, 310);
            this.btOk.Name = "btOk";
            this.btOk.Size = new Size(75, 23);
            this.btOk.TabIndex = 3;
            this.btOk.DialogResult = DialogResult.OK;
            this.btOk.Text = StringConsts.OkCaption_RecurrenceDlg;
            // 
            // btCancel
            // 
            this.btCancel.Location = new Point(191, 310);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new Size(75, 23);
            this.btCancel.TabIndex = 4;
            this.btCancel.DialogResult = DialogResult.Cancel;
            this.btCancel.Text = StringConsts.CancelCaption_RecurrenceDlg;
            // 
            // btRemove
            // 
            this.btRemove.Location = new Point(272, 310);
            this.btRemove.Name = "btRemove";
            this.btRemove.Size = new Size(120, 23);
            this.btRemove.TabIndex = 5;
            this.btRemove.DialogResult = DialogResult.Abort;
            this.btRemove.Text = StringConsts.DeleteCaption_RecurrenceDlg;
            // 
            // RecurrenceDialog
            // 
            this.AcceptButton = this.btOk;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new Size(480, 342);
            this.Controls.Add(this.gbTime);
            this.Controls.Add(this.gbRepeat);
            this.Controls.Add(this.gbRange);
            this.Controls.Add(this.btOk);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btRemove);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RecurrenceDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = StringConsts.RecurrenceCaption;
            ((ISupportInitialize)(this.nudDayInterval)).EndInit();
            ((ISupportInitialize)(this.nudWeekInterval)).EndInit();
            ((ISupportInitialize)(this.nudDayOfMonth)).EndInit();
            ((ISupportInitialize)(this.nudMonthInterval1)).EndInit();
            ((ISupportInitialize)(this.nudMonthInterval2)).EndInit();
            ((ISupportInitialize)(this.nudYearInterval)).EndInit();
            ((ISupportInitialize)(this.nudYearDay)).EndInit();
            ((ISupportInitialize)(this.nudCount)).EndInit();
            this.gbTime.ResumeLayout(false);
            this.gbTime.PerformLayout();
            this.gbRepeat.ResumeLayout(false);
            this.gbRepeat.PerformLayout();
            this.pnDaily.ResumeLayout(false);
            this.pnDaily.PerformLayout();
            this.pnWeekly.ResumeLayout(false);
            this.pnWeekly.PerformLayout();
            this.pnMonthly.ResumeLayout(false);
            this.pnMonthly.PerformLayout();
            this.pnYearly.ResumeLayout(false);
            this.pnYearly.PerformLayout();
            this.gbRange.ResumeLayout(false);
            this.gbRange.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private GroupBox gbTime;
        private Label laStart;
        private ComboBox cbStartTime;
        private Label laEnd;
        private ComboBox cbEndTime;
        private Label laDuration;
        private Label laDurationValue;
        private GroupBox gbRepeat;
        private RadioButton rbDaily;
        private RadioButton rbWeekly;
        private RadioButton rbMonthly;
        private RadioButton rbYearly;
        private Panel separator1;
        private Panel pnDaily;
        private Panel pnWeekly;
        private Panel pnMonthly;
        private Panel pnYearly;
        private RadioButton rbEveryDay;
        private NumericUpDown nudDayInterval;
        private Label laDays;
        private RadioButton rbEveryWeekDay;
        private Label laEveryWeek;
        private NumericUpDown nudWeekInterval;
        private Label laWeeks;
        private CheckBox chbSunday;
        private CheckBox chbMonday;
        private CheckBox chbTuesday;
        private CheckBox chbWednesday;
        private CheckBox chbThursday;
        private CheckBox chbFriday;
        private CheckBox chbSaturday;
        private RadioButton rbMonthDay;
        private NumericUpDown nudDayOfMonth;
        private Label laOfEvery1;
        private NumericUpDown nudMonthInterval1;
        private Label laMonths1;
        private RadioButton rbMonthThe;
        private ComboBox cbMonthInstance;
        private ComboBox cbMonthDayKind;
        private Label laOfEvery2;
        private NumericUpDown nudMonthInterval2;
        private Label laMonths2;
        private Label laEveryYear;
        private NumericUpDown nudYearInterval;
        private Label laYears;
        private RadioButton rbYearOn;
        private ComboBox cbYearMonth1;
        private NumericUpDown nudYearDay;
        private RadioButton rbYearOnThe;
        private ComboBox cbYearInstance;
        private ComboBox cbYearDayKind;
        private Label laOf;
        private ComboBox cbYearMonth2;
        private GroupBox gbRange;
        private Label laRangeStart;
        private DateTimePicker dtpRangeStart;
        private RadioButton rbNoEnd;
        private RadioButton rbEndAfter;
        private NumericUpDown nudCount;
        private Label laOccurrences;
        private RadioButton rbEndBy;
        private DateTimePicker dtpEndBy;
        private Button btOk;
        private Button btCancel;
        private Button btRemove;
    }
}
