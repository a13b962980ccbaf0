using System;
using System.ComponentModel;
using System.Data;
using System.IO;

namespace MainDemo.AppointmentsDataSetTableAdapters
{
  /// <summary>
  /// Fills and updates the Appointments table. In place of a database the table is kept
  /// in the data file Appointments.xml beside the program.
  /// </summary>
  public class AppointmentsTableAdapter : Component
  {
    private bool clearBeforeFill = true;
    private string fileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Appointments.xml");

    public bool ClearBeforeFill
    {
      get { return clearBeforeFill; }
      set { clearBeforeFill = value; }
    }

    /// <summary>
    /// Reads the data file into the table; returns the number of rows.
    /// </summary>
    public virtual int Fill(AppointmentsDataSet.AppointmentsDataTable dataTable)
    {
      if (clearBeforeFill)
        dataTable.Clear();
      if (File.Exists(fileName))
      {
        dataTable.ReadXml(fileName);
        dataTable.AcceptChanges();
      }
      return dataTable.Count;
    }

    /// <summary>
    /// Writes the table with its added, changed and deleted rows to the data file;
    /// returns the number of changed rows.
    /// </summary>
    public virtual int Update(AppointmentsDataSet.AppointmentsDataTable dataTable)
    {
      int result = 0;
      foreach (DataRow row in dataTable.Rows)
        if (row.RowState != DataRowState.Unchanged)
          result++;
      dataTable.AcceptChanges();
      dataTable.WriteXml(fileName);
      return result;
    }
  }
}
