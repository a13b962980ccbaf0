/*
 * Declares the bar's image settings: three image lists, plus the indexes of the dot, expanded and
 * collapsed images. Each index has its own Reset method, and changes go through INotify and
 * IUpdate.
 */
using System.Windows.Forms;
using VelneNo.Scheduler.Common;

namespace VelneNo.Scheduler.OutlookBar
{
  public interface IOutlookBarImages :
    INotify, IUpdate
  {
    void ResetDotImageIndex();
    void ResetExpandedImageIndex();
    void ResetCollapsedImageIndex();

    int DotImageIndex
    {
      get;
      set;
    }
    int ExpandedImageIndex
    {
      get;
      set;
    }
    int CollapsedImageIndex
    {
      get;
      set;
    }
    ImageList Images
    {
      get;
      set;
    }
    ImageList SmallImages
    {
      get;
      set;
    }
    ImageList ViewImages
    {
      get;
      set;
    }
  }
}
