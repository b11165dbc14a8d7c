// Stands in for the SimpleFileBrowser asset: keeps the open dialog and its callbacks, so that the host can
// answer a path or cancel.
using System.IO;

namespace SimpleFileBrowser
{
	public class FileBrowser
	{
		public enum PickMode { Files, Save }
		public delegate void OnSuccess(string path, bool exist, bool delete, bool ro, int id);
		public delegate void OnCancel();

		public static string lang;
		public static PickMode Mode;
		public static bool showAllFiles;
		public static string[] filters;

		// the open dialog
		public static bool isopen, save;
		public static string title, selectText, cancelText;
		static OnSuccess success;
		static OnCancel cancelled;

		public static void reset()
		{
			showAllFiles = true;
			filters = null;
		}

		public static void SetFilters(bool showAllFilesFilter, string[] filters)
		{
			showAllFiles = showAllFilesFilter;
			FileBrowser.filters = filters;
		}

		public static void ShowSaveDialog(OnSuccess onSuccess, OnCancel onCancel, bool folderMode = false, string initialPath = null, string title = "Save", string selectButtonText = "Save", string cancelButtonText = "Cancel", string initialName = "")
		{
			// folderMode, initialPath and initialName are ignored here; the library's dialog uses
			// them to pick folders and to set its start folder and file name.
			show(true, onSuccess, onCancel, title, selectButtonText, cancelButtonText);
		}

		public static void ShowLoadDialog(OnSuccess onSuccess, OnCancel onCancel, bool folderMode = false, string initialPath = null, string title = "Load", string selectButtonText = "Select", string cancelButtonText = "Cancel", string initialName = "")
		{
			show(false, onSuccess, onCancel, title, selectButtonText, cancelButtonText);
		}

		static void show(bool s, OnSuccess onSuccess, OnCancel onCancel, string t, string sel, string can)
		{
			save = s;
			success = onSuccess;
			cancelled = onCancel;
			title = t;
			selectText = sel;
			cancelText = can;
			isopen = true;
		}

		public static bool answer(string path)
		{
			if (!isopen)
				return false;
			isopen = false;
			success?.Invoke(path, File.Exists(path), false, false, 0);
			return true;
		}

		public static bool cancel()
		{
			if (!isopen)
				return false;
			isopen = false;
			cancelled?.Invoke();
			return true;
		}
	}

	public class FileBrowserHelpers
	{
		public static FileBrowser.PickMode Mode;
	}
}
