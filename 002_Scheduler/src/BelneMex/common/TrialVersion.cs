/*
 * Enforces a 30-day trial by storing a first-use date as the default value of a registry key under
 * HKEY_CLASSES_ROOT and counting whole days since that date. CheckTrialVersion passes the
 * remaining days to a shared TrialWarning at most once per process, because it sets its flag
 * before showing the dialog. It throws after the dialog when the count is negative.
 */
namespace VelneNo.Scheduler.Common {
	using System;
	using System.Globalization;
	using Microsoft.Win32;

	public class TrialVersion {
		private const string SubKeyName = "QWsched.QWutil.1\\CLSID";
		private static bool TrialDialogCalled = false;

		private static TrialWarning warning;
	
		private static bool WriteFirstUseDate() {
			try{
				RegistryKey hkcu = Registry.ClassesRoot.OpenSubKey(SubKeyName,true);
				if(hkcu == null)
					hkcu = Registry.ClassesRoot.CreateSubKey(SubKeyName);
				
				CultureInfo iv = CultureInfo.InvariantCulture;
				hkcu.SetValue("",DateTime.Now.ToString(iv.DateTimeFormat.ShortDatePattern,iv));
				return true;
			}catch{
				return false;
			}
		}

		private static int GetDaysLeft(int initialDaysCount) {
			RegistryKey hkcu = Registry.ClassesRoot.OpenSubKey(SubKeyName,false);
			
			if(hkcu == null) {
				if(WriteFirstUseDate())
					return initialDaysCount;
				else
					return int.MaxValue;
			}

			DateTime dtNow = DateTime.Now;

			string useDate = (string)hkcu.GetValue("");
			if(useDate != string.Empty) {
				try{
					DateTime dtUse = DateTime.Parse(useDate,CultureInfo.InvariantCulture);

					TimeSpan ts = dtNow-dtUse;
					// Days truncates to whole days. With 30 initial days, 24 to 47 hours after
					// first use gives 29, and 31 full days gives -1, which makes CheckTrialVersion
					// throw.
					return initialDaysCount - ts.Days;
				}catch{
					return int.MaxValue;
				}
			}

			return int.MaxValue;
		}

		public static void CheckTrialVersion() {

			if(TrialDialogCalled)
				return;

			int left = GetDaysLeft(30);

			TrialDialogCalled = true;
			if(warning == null)
				warning = new TrialWarning();

			warning.ShowTrialDialog(left);

			if(left < 0) {
				throw new Exception("Trial period expired. Please register");
			}
		}
	}
}
