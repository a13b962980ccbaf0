using System;

namespace VelneNo.Scheduler.Server
{
  /// <summary>
  /// Contains default values for the server component default properties.
  /// </summary>
  public sealed class EventConsts
  {
    /// <summary>
    /// Only static defaults live here, so the private constructor keeps the class from being
    /// instantiated. The fields are public and not read-only, so a change to one affects every
    /// object created or reset afterwards.
    /// </summary>
    private EventConsts()
    {
    }

    /// <summary>
    /// The default advance time a message box is displayed.
    /// </summary>
    public static TimeSpan DefaultAlarmAdvance = TimeSpan.FromMinutes(5);
    /// <summary>
    /// The number of times the event may recur.
    /// </summary>
    public static int DefaultRecurrenceCount =  Int32.MaxValue;
    /// <summary>
    /// The number of steps required for recurrence search.
    /// </summary>
    public static int DefaultRecurrenceSteps = 10;
    /// <summary>
    /// Defines whether the alarm should play a wav file or a standard system beep.
    /// </summary>
    public static bool DefaultPlaySound = true;
    /// <summary>
    /// The path to the wav file to play when alarming.
    /// </summary>
    public static string DefaultSoundPath = string.Empty;
    /// <summary>
    /// The default value of the recurrence maximum date.
    /// </summary>
    public static DateTime DefaultRecurrenceMaxDate = DateTime.MaxValue;
    /// <summary>
    /// The default value of the Undo option set.
    /// </summary>
    public static UndoOptions DefaultUndoOptions = UndoOptions.UndoAdd | UndoOptions.UndoDelete | UndoOptions.UndoModify;
  }
}
