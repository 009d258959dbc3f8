/*
 * HookProc and CWPSTRUCT match the callback and message record Windows uses for a window-procedure
 * hook: SetWindowsHookEx installs it, CallNextHookEx passes each message on, and
 * UnhookWindowsHookEx removes it. GetClassName and GetWindowThreadProcessId identify a window;
 * each GetWindowDC must be paired with ReleaseDC.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace IxsaLin
{
	/// <summary>
	/// user32 declarations for the menu hook that RRSpecialMenuProvider and MenuHook use.
	/// </summary>
	internal class Win32
	{
		/// <summary>
		/// The delegate passed to SetWindowsHookEx must stay referenced while the hook is
		/// installed, because unmanaged code holds no reference to it.
		/// </summary>
		public delegate int HookProc(int code, IntPtr wparam, ref CWPSTRUCT cwp);

		[StructLayout(LayoutKind.Sequential)]
		public struct CWPSTRUCT
		{
			public IntPtr lparam;
			public IntPtr wparam;
			public int message;
			public IntPtr hwnd;
		}

		[DllImport("user32.dll")]
		public static extern IntPtr SetWindowsHookEx(int idHook, HookProc lpfn, IntPtr hMod, int dwThreadId);
		[DllImport("user32.dll")]
		public static extern bool UnhookWindowsHookEx(IntPtr hhk);
		[DllImport("user32.dll")]
		public static extern int CallNextHookEx(IntPtr hhk, int nCode, IntPtr wParam, ref CWPSTRUCT lParam);
		[DllImport("user32.dll")]
		public static extern int GetWindowThreadProcessId(IntPtr hWnd, int lpdwProcessId);
		[DllImport("user32.dll", CharSet=CharSet.Auto)]
		public static extern int GetClassName(IntPtr hWnd, StringBuilder lpClassName, int nMaxCount);
		[DllImport("user32.dll")]
		public static extern IntPtr GetWindowDC(IntPtr hWnd);
		[DllImport("user32.dll")]
		public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);
	}
}
