/*
 * Sets the default look of a selected outlook bar group on top of the normal group style it
 * derives from. Reset applies the base defaults, then replaces the font, fore color and border
 * side for the Office2007 and Office2010 looks.
 */
using System.Drawing;
using System.Windows.Forms;

using VelneNo.Scheduler.Common.Styles;
using VelneNo.Scheduler.Common;

namespace VelneNo.Scheduler.OutlookBar.Styles 
{
	public class OutlookBarGroupSelectedStyle :OutlookBarGroupNormalStyle
	{
		#region Constructors

		public OutlookBarGroupSelectedStyle():base()
		{
		}

		#endregion
		
		#region Methods

		public override void Reset()
		{
			BeginUpdate();

			try
			{
				base.Reset() ;

				
				// Any other Look value matches no case and keeps exactly what base.Reset set.
				switch(Look)
				{
                    case ControlViewLook.Office2007:
						
                        // A new Font object is created on every Reset.
                        FontStyle.Font=new Font(
                            StylesConsts.DefaultFontName ,OutlookBarStyles2007Consts.DefaultOutlookGroupSelectedFontSize ,OutlookBarStyles2007Consts.DefaultOutlookGroupSelectedFontStyle) ;

                        ColorStyle.Color = OutlookBarStyles2007Consts.DefaultOutlookGroupSelectedForeColor ;

                        BorderStyle.BorderSide = Border3DSide.Bottom ;

                        // Only the Office2007 look sets the pen to the edge color and activates
                        // it. Office2010 leaves the pen as base.Reset left it.
                        PenStyle.Pen.Color=OutlookBarStyles2007Consts.DefaultOutlookEdgeColor;

                        PenStyle.Active = true;
						
						break;

                    case ControlViewLook.Office2010:
						
                        FontStyle.Font=new Font(
                            StylesConsts.DefaultFontName ,OutlookBarStyles2010Consts.DefaultOutlookGroupSelectedFontSize ,OutlookBarStyles2010Consts.DefaultOutlookGroupSelectedFontStyle) ;

                        ColorStyle.Color = OutlookBarStyles2010Consts.DefaultOutlookGroupSelectedForeColor ;

                        BorderStyle.BorderSide = Border3DSide.Bottom ;
						
						break;
				}
			}
			finally
			{
				EndUpdate();				
			}
		}

		
		#endregion
	}
}
