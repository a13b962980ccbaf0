/*
 * Base hit test result holding the area type found and its rectangle, with Init, Assign and Clone
 * for reuse and copying.
 */
using System.Drawing;

namespace VelneNo.Scheduler.Common
{
	public interface IHitTestInfo
	{
		void Init();
		void Assign(IHitTestInfo source);
		IHitTestInfo Clone();
		HitTest HitTest
		{
			get;
			set;
		}
		Rectangle Rectangle
		{
			get;
			set;
		}
	}
}
