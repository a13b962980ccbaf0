/*
 * Keyboard-style navigation commands for a view, each returning a bool; tab and Shift+Tab have
 * their own methods.
 */
namespace VelneNo.Scheduler.Common
{
	/// <summary>
	/// Interface of items navigation.
	/// </summary>
	public interface INavigation
	{
		bool MovePageUp();
		bool MovePageDown();
		bool MoveLeft();
		bool MoveRight();
		bool MoveUp();
		bool MoveDown();
		bool MoveHome();
		bool MoveEnd();
		bool ShiftLeft();
		bool ShiftRight();
		bool ProcessTab();
		bool ProcessShiftTab();
	}
}
