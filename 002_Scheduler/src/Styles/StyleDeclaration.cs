/*
 * Declares preset item styles whose colors, borders and brushes depend on the look. Each Reset
 * override first calls base.Reset, then applies the Office 2007 values when Look is Office2007 and
 * the Office 2010 values for every other look, all inside one BeginUpdate/EndUpdate pair.
 * Subclassed presets build on each other: the inactive selection starts from everything the active
 * selection sets and then replaces only the text and background. The label styles do not store a
 * color; they compute LabelColor from the current look on every read.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel.Design;
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Common.Styles;
using VelneNo.Scheduler.Styles;
using VelneNo.Scheduler;

namespace VelneNo.Scheduler.Styles
{
  // Styles

  public class WeekDaysStyle : ItemStyle
  {
    public override void Reset()
    {
      BeginUpdate();
      try
      {
        base.Reset();
        // The default branch covers Office2010 and any other look apart from Office2007.
        switch (Look)
        {
          case ControlViewLook.Office2007:
            BrushStyle.BackColor = EventStyles2007Consts.DefaultWeekDaysBackColor;
            ColorStyle.Color = EventStyles2007Consts.DefaultWeekDaysForeColor;
            BorderStyle.BorderColor = EventStyles2007Consts.DefaultWeekDaysBorderColor;
            // Both looks draw only the right edge of the border.
            BorderStyle.BorderSide = Border3DSide.Right;
            break;
          default:
            BrushStyle.BackColor = EventStyles2010Consts.DefaultWeekDaysBackColor;
            ColorStyle.Color = EventStyles2010Consts.DefaultWeekDaysForeColor;
            BorderStyle.BorderColor = EventStyles2010Consts.DefaultWeekDaysBorderColor;
            BorderStyle.BorderSide = Border3DSide.Right;
            break;
        }
      }
      finally
      {
        EndUpdate();
      }
    }
  }

  /// <summary>
  /// Runs the full NextAppointmentStyle reset, then replaces the text color and pen with the
  /// disabled color.
  /// </summary>
  public class NextAppointmentInactiveStyle : NextAppointmentStyle
  {
    public override void Reset()
    {
      BeginUpdate();
      try
      {
        base.Reset();
        switch (Look)
        {
          case ControlViewLook.Office2007:
            ColorStyle.Color = EventStyles2007Consts.DefaultNextAppointmentDisabledColor;
            // The pen uses the same color as the text, so lines and text are dimmed together.
            PenStyle.Pen = new Pen(EventStyles2007Consts.DefaultNextAppointmentDisabledColor);
            break;
          default:
            ColorStyle.Color = EventStyles2010Consts.DefaultNextAppointmentDisabledColor;
            PenStyle.Pen = new Pen(EventStyles2010Consts.DefaultNextAppointmentDisabledColor);
            break;
        }
      }
      finally
      {
        EndUpdate();
      }
    }
  }

  public class SelectionActiveStyle : ItemStyle
  {
    public override void Reset()
    {
      BeginUpdate();
      try
      {
        base.Reset();
        switch (Look)
        {
          case ControlViewLook.Office2007:
            ColorStyle.Color = EventStyles2007Consts.DefaultSelectionForeColor;
            BrushStyle.BackColor = EventStyles2007Consts.DefaultSelectionBackColor;
            BorderStyle.BorderSide = Border3DSide.All;
            BorderStyle.BorderColor = EventStyles2007Consts.DefaultSelectionBorderColor;
            BorderStyle.BorderWidth = EventStyles2007Consts.DefaultSelectionBorderWidth;
            // Office 2007 selection has a rounded border, while Office 2010 keeps a plain
            // rectangle.
            BorderStyle.BorderShape = BorderShape.RoundRect;
            break;
          default:
            ColorStyle.Color = EventStyles2010Consts.DefaultSelectionForeColor;
            BrushStyle.BackColor = EventStyles2010Consts.DefaultSelectionBackColor;
            BorderStyle.BorderSide = Border3DSide.All;
            BorderStyle.BorderColor = EventStyles2010Consts.DefaultSelectionBorderColor;
            BorderStyle.BorderWidth = EventStyles2010Consts.DefaultSelectionBorderWidth;
            BorderStyle.BorderShape = BorderShape.Rectangle;
            break;
        }
      }
      finally
      {
        EndUpdate();
      }
    }
  }

  /// <summary>
  /// Keeps the sides, border color, width and shape from the active selection reset, and replaces
  /// only the text color and background.
  /// </summary>
  public class SelectionInactiveStyle : SelectionActiveStyle
  {
    public override void Reset()
    {
      BeginUpdate();
      try
      {
        base.Reset();
        switch (Look)
        {
          case ControlViewLook.Office2007:
            ColorStyle.Color = EventStyles2007Consts.DefaultInactiveSelectionForeColor;
            BrushStyle.BackColor = EventStyles2007Consts.DefaultInactiveSelectionBackColor;
            break;
          default:
            ColorStyle.Color = EventStyles2010Consts.DefaultInactiveSelectionForeColor;
            // For Office 2010 the background is a vertical gradient from the start color to the
            // end color, not a flat BackColor. The brush is built on a 1x1 rectangle, and
            // GradientMode is also set to Vertical on BrushStyle.
            BrushStyle.Brush = new LinearGradientBrush(new Rectangle(0, 0, 1, 1),
              EventStyles2010Consts.DefaultInactiveSelectionStartBackColor,
              EventStyles2010Consts.DefaultInactiveSelectionEndBackColor, LinearGradientMode.Vertical);
            BrushStyle.GradientMode = LinearGradientMode.Vertical;
            break;
        }
      }
      finally
      {
        EndUpdate();
      }
    }
  }

  /// <summary>
  /// Same as the active selection in every setting except the background color.
  /// </summary>
  public class MonthSelectionActiveStyle : SelectionActiveStyle
  {
    public override void Reset()
    {
      BeginUpdate();
      try
      {
        base.Reset();
        switch (Look)
        {
          case ControlViewLook.Office2007:
            BrushStyle.BackColor = EventStyles2007Consts.DefaultMonthSelectionBackColor;
            break;
          default:
            BrushStyle.BackColor = EventStyles2010Consts.DefaultMonthSelectionBackColor;
            break;
        }
      }
      finally
      {
        EndUpdate();
      }
    }
  }

  public class LabelTravelRequiredStyle : ItemLabelStyle
  {
    /// <summary>
    /// Read-only and recomputed on every read, so the color follows a later change of Look without
    /// a Reset.
    /// </summary>
    public override Color LabelColor
    {
      get
      {
        switch (Look)
        {
          case ControlViewLook.Office2007:
            return EventStyles2007Consts.DefaultTravelRequiredLabelColor;
          default:
            return EventStyles2010Consts.DefaultTravelRequiredLabelColor;
        }
      }
    }
  }

  public class LabelAnniversaryStyle : ItemLabelStyle
  {
    /// <summary>
    /// Same look-based choice as the travel-required label, using the anniversary colors.
    /// </summary>
    public override Color LabelColor
    {
      get
      {
        switch (Look)
        {
          case ControlViewLook.Office2007:
            return EventStyles2007Consts.DefaultAnniversaryLabelColor;
          default:
            return EventStyles2010Consts.DefaultAnniversaryLabelColor;
        }
      }
    }
  }

  public class LabelMustAttendStyle : ItemLabelStyle
  {
    /// <summary>
    /// Same look-based choice, using the must-attend colors.
    /// </summary>
    public override Color LabelColor
    {
      get
      {
        switch (Look)
        {
          case ControlViewLook.Office2007:
            return EventStyles2007Consts.DefaultMustAttendLabelColor;
          default:
            return EventStyles2010Consts.DefaultMustAttendLabelColor;
        }
      }
    }
  }

  public class LabelNeedPreparationStyle : ItemLabelStyle
  {
    /// <summary>
    /// Same look-based choice, using the need-preparation colors.
    /// </summary>
    public override Color LabelColor
    {
      get
      {
        switch (Look)
        {
          case ControlViewLook.Office2007:
            return EventStyles2007Consts.DefaultNeedPreparationLabelColor;
          default:
            return EventStyles2010Consts.DefaultNeedPreparationLabelColor;
        }
      }
    }
  }

  public class LabelPhoneCallStyle : ItemLabelStyle
  {
    /// <summary>
    /// Same look-based choice, using the phone-call colors.
    /// </summary>
    public override Color LabelColor
    {
      get
      {
        switch (Look)
        {
          case ControlViewLook.Office2007:
            return EventStyles2007Consts.DefaultPhoneCallLabelColor;
          default:
            return EventStyles2010Consts.DefaultPhoneCallLabelColor;
        }
      }
    }
  }
}
