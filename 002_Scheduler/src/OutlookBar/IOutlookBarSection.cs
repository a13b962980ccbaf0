/*
 * Declares a section within a group: its Index, its owning group, a read-only bar reference, and
 * the Expanded and AlwaysVisible switches.
 */
using System;
using System.Windows.Forms;
using VelneNo.Scheduler.Common;


namespace VelneNo.Scheduler.OutlookBar
{
  public interface IOutlookBarSection :
		IControl, INotify
  {
		int Index
		{
			get;
			set;
		}
    IOutlookBarGroup Group
    {
			get;
			set;
    }
		IOutlookBar OutlookBar
		{
			get;
		}
		bool Expanded
		{
			get;
			set;
		}
		bool AlwaysVisible
		{
			get;
			set;
		}
	}
}
