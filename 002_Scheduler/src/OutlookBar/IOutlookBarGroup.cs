/*
 * Declares one group of the outlook bar. A group knows its owning bar, its Index and ImageIndex,
 * whether it is expanded and visible, and its read-only ContentHeight. It creates, adds and
 * removes its own sections. SectionClick reports clicks on those sections.
 */
using System;
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.OutlookBar.Styles;


namespace VelneNo.Scheduler.OutlookBar
{
  public interface IOutlookBarGroup :
		IControlView, INotify, INotifier, IViewPaint
	{
		IOutlookBarSection CreateSection(IOutlookBarGroup group);
		void AddSection(IOutlookBarSection section);
		void RemoveSection(IOutlookBarSection section);
		void UpdateLayout();
    IOutlookBar OutlookBar
    {
			get; 
			set;
    }
    IOutlookBarSections Sections
    {
      get;
    }
		IOutlookBarGroupStyle Style
		{
			get; 
			set;
		}
		int Index
		{
			get;
			set;
		}
		int ImageIndex
		{
			get;
			set;
		}
		bool Expanded
		{
			get;
			set;
		}
		bool IsVisible
		{
			get;
			set;
		}
		int ContentHeight
		{
			get;
		}
		event EventHandler<SectionClickEventArgs> SectionClick;
  }
}
