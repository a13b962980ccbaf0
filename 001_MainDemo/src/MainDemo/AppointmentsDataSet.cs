/*
 * A typed DataSet that holds a single Appointments table with one column per event property. The
 * constructor creates that table and registers it in Tables. The table gives the columns their
 * order, makes AppointmentID an auto-increment primary key, and makes every new row an
 * AppointmentsRow. That is why the casts in the indexer, AddAppointmentsRow and
 * FindByAppointmentID hold. AppointmentsRow reads and writes each column by name through typed
 * properties.
 */
using System;
using System.Collections;
using System.Data;

namespace MainDemo
{
  /// <summary>
  /// The demo's typed data set: the Appointments table, one row per stored event item.
  /// </summary>
  public class AppointmentsDataSet : DataSet
  {
    /// <summary>
    /// Set once in the constructor and exposed through Appointments, so callers always get the same
    /// table instance.
    /// </summary>
    private AppointmentsDataTable tableAppointments;

    public AppointmentsDataSet()
    {
      DataSetName = "AppointmentsDataSet";
      tableAppointments = new AppointmentsDataTable();
      Tables.Add(tableAppointments);
    }

    public AppointmentsDataTable Appointments
    {
      get { return tableAppointments; }
    }

    public class AppointmentsDataTable : DataTable, IEnumerable
    {
      public AppointmentsDataTable()
      {
        TableName = "Appointments";
        DataColumn columnAppointmentID = Columns.Add("AppointmentID", typeof(int));
        columnAppointmentID.AutoIncrement = true;
        // With seed -1 and step -1, IDs the table generates count down: the first added row gets
        // -1, the next -2, and so on.
        columnAppointmentID.AutoIncrementSeed = -1;
        columnAppointmentID.AutoIncrementStep = -1;
        // Rows.Find in FindByAppointmentID needs this key. It also makes Rows.Add reject a second
        // row with an ID already in the table.
        PrimaryKey = new DataColumn[] { columnAppointmentID };
        Columns.Add("Subject", typeof(string));
        Columns.Add("Location", typeof(string));
        Columns.Add("Description", typeof(string));
        Columns.Add("Start", typeof(DateTime));
        Columns.Add("End", typeof(DateTime));
        Columns.Add("Kind", typeof(int));
        Columns.Add("Label", typeof(int));
        Columns.Add("RecurrenceType", typeof(int));
        Columns.Add("RecurrenceRange", typeof(int));
        Columns.Add("RecurrenceCount", typeof(int));
        Columns.Add("AlarmEnabled", typeof(bool));
        Columns.Add("Advance", typeof(int));
        Columns.Add("SnoozeInterval", typeof(long));
        Columns.Add("PlaySound", typeof(bool));
        Columns.Add("SoundPath", typeof(string));
        Columns.Add("DayOfMonth", typeof(int));
        Columns.Add("DaysOfWeek", typeof(int));
        Columns.Add("Instance", typeof(int));
        Columns.Add("Interval", typeof(int));
        Columns.Add("MaxDate", typeof(DateTime));
        Columns.Add("MonthOfYear", typeof(int));
        Columns.Add("RecurrenceId", typeof(int));
      }

      public int Count
      {
        get { return Rows.Count; }
      }

      /// <summary>
      /// Rows[index] throws for an index outside 0 to Count - 1. The cast holds because
      /// NewRowFromBuilder creates each row.
      /// </summary>
      public AppointmentsRow this[int index]
      {
        get { return (AppointmentsRow)Rows[index]; }
      }

      public AppointmentsRow AddAppointmentsRow(string Subject, string Location, string Description,
        DateTime Start, DateTime End, int Kind, int Label, int RecurrenceType, int RecurrenceRange,
        int RecurrenceCount, bool AlarmEnabled, int Advance, long SnoozeInterval, bool PlaySound,
        string SoundPath, int DayOfMonth, int DaysOfWeek, int Instance, int Interval, DateTime MaxDate,
        int MonthOfYear, int RecurrenceId)
      {
        AppointmentsRow row = (AppointmentsRow)NewRow();
        // Values are placed by position, so this array must follow the column order set in the
        // constructor. The leading null stands for AppointmentID, which the auto-increment counter
        // supplies instead.
        row.ItemArray = new object[] { null, Subject, Location, Description, Start, End, Kind, Label,
          RecurrenceType, RecurrenceRange, RecurrenceCount, AlarmEnabled, Advance, SnoozeInterval,
          PlaySound, SoundPath, DayOfMonth, DaysOfWeek, Instance, Interval, MaxDate, MonthOfYear, RecurrenceId };
        Rows.Add(row);
        return row;
      }

      public AppointmentsRow FindByAppointmentID(int AppointmentID)
      {
        // Returns null when no row has this ID, since Rows.Find yields null and casting null
        // succeeds.
        return (AppointmentsRow)Rows.Find(AppointmentID);
      }

      /// <summary>
      /// Yields the table's rows in order, each of them an AppointmentsRow.
      /// </summary>
      public IEnumerator GetEnumerator()
      {
        return Rows.GetEnumerator();
      }

      /// <summary>
      /// Lets the base class's Clone and Copy build an AppointmentsDataTable, so copies keep the
      /// typed columns and rows.
      /// </summary>
      protected override DataTable CreateInstance()
      {
        return new AppointmentsDataTable();
      }

      protected override Type GetRowType()
      {
        return typeof(AppointmentsRow);
      }

      /// <summary>
      /// Every NewRow call, including the ones made while reading rows in, comes through here, so
      /// each row in the table is an AppointmentsRow.
      /// </summary>
      protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
      {
        return new AppointmentsRow(builder);
      }
    }

    public class AppointmentsRow : DataRow
    {
      /// <summary>
      /// Internal, so rows are created only through the table's NewRow and not directly by callers.
      /// </summary>
      internal AppointmentsRow(DataRowBuilder rb) : base(rb) { }

      /// <summary>
      /// The value-type getters cast the stored object directly and throw when the column holds
      /// DBNull. The string getters use as and return null in that case.
      /// </summary>
      public int AppointmentID { get { return (int)this["AppointmentID"]; } set { this["AppointmentID"] = value; } }
      public string Subject { get { return this["Subject"] as string; } set { this["Subject"] = value; } }
      public string Location { get { return this["Location"] as string; } set { this["Location"] = value; } }
      public string Description { get { return this["Description"] as string; } set { this["Description"] = value; } }
      public DateTime Start { get { return (DateTime)this["Start"]; } set { this["Start"] = value; } }
      public DateTime End { get { return (DateTime)this["End"]; } set { this["End"] = value; } }
      public int Kind { get { return (int)this["Kind"]; } set { this["Kind"] = value; } }
      public int Label { get { return (int)this["Label"]; } set { this["Label"] = value; } }
      public int RecurrenceType { get { return (int)this["RecurrenceType"]; } set { this["RecurrenceType"] = value; } }
      public int RecurrenceRange { get { return (int)this["RecurrenceRange"]; } set { this["RecurrenceRange"] = value; } }
      public int RecurrenceCount { get { return (int)this["RecurrenceCount"]; } set { this["RecurrenceCount"] = value; } }
      public bool AlarmEnabled { get { return (bool)this["AlarmEnabled"]; } set { this["AlarmEnabled"] = value; } }
      public int Advance { get { return (int)this["Advance"]; } set { this["Advance"] = value; } }
      public long SnoozeInterval { get { return (long)this["SnoozeInterval"]; } set { this["SnoozeInterval"] = value; } }
      public bool PlaySound { get { return (bool)this["PlaySound"]; } set { this["PlaySound"] = value; } }
      public string SoundPath { get { return this["SoundPath"] as string; } set { this["SoundPath"] = value; } }
      public int DayOfMonth { get { return (int)this["DayOfMonth"]; } set { this["DayOfMonth"] = value; } }
      public int DaysOfWeek { get { return (int)this["DaysOfWeek"]; } set { this["DaysOfWeek"] = value; } }
      public int Instance { get { return (int)this["Instance"]; } set { this["Instance"] = value; } }
      public int Interval { get { return (int)this["Interval"]; } set { this["Interval"] = value; } }
      public DateTime MaxDate { get { return (DateTime)this["MaxDate"]; } set { this["MaxDate"] = value; } }
      public int MonthOfYear { get { return (int)this["MonthOfYear"]; } set { this["MonthOfYear"] = value; } }
      /// <summary>
      /// Unlike the other value-type getters, a null RecurrenceId reads as 0 instead of throwing.
      /// </summary>
      public int RecurrenceId { get { return IsNull("RecurrenceId") ? 0 : (int)this["RecurrenceId"]; } set { this["RecurrenceId"] = value; } }
    }
  }
}
