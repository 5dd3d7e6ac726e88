/*
 * Shows text in a newly started Notepad. It starts the process and waits until it is idle for
 * input. It then sends the string to the first child window of class Edit under the main window.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace TORMETO.Acc.Client.Journal.A280
{
	public partial class BatchAllocationResultDialog
	{
		internal static class NotepadHelper
		{
			[DllImport("user32.dll", CharSet = CharSet.Unicode)]
			private static extern IntPtr FindWindowEx(IntPtr hwndParent, IntPtr hwndChildAfter, string lpszClass, string lpszWindow);

			[DllImport("User32.dll", CharSet = CharSet.Unicode)]
			private static extern void SendMessage(IntPtr hWnd, int uMsg, int wParam, string lParam);

			internal static void ShowMessage(string message)
			{
				using (Process process = Process.Start(new ProcessStartInfo("notepad.exe")))
				{
					if (process == null)
					{
						return;
					}
					// Waiting first gives Notepad time to create its main window and Edit child
					// before the lookup.
					process.WaitForInputIdle();
					if (!string.IsNullOrEmpty(message))
					{
						// Null or empty text leaves Notepad open but blank.
						SendMessage(FindWindowEx(process.MainWindowHandle, new IntPtr(0), "Edit", null), 12, 0, message);
					}
				}
			}
		}
	}
}
