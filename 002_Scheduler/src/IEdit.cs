/*
 * In-place editing contract with start and end edit calls, creating and deleting the item being
 * edited, and handlers for editing keys.
 */
using System.Windows.Forms;

using VelneNo.Scheduler.Server;

namespace VelneNo.Scheduler
{
	public interface IEdit
	{
		void StartEdit();
		/// <summary>
		/// The accept flag tells the implementer whether to keep or drop the edit.
		/// </summary>
		void EndEdit(bool accept);
		IEventItem CreateEditItem();
		void DeleteEditItem();
		bool ProcessEnter();
		bool ProcessEsc();
		bool ProcessF2();
		bool ProcessDel();
		bool ProcessUndo();
		bool ProcessRedo();
		IEventItem EditItem
		{
			get;
		}
		Control ItemEditor
		{
			get;
		}
	}
}
