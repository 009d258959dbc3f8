/*
 * Stand-in for Windows' user32.dll on Linux: Mono finds libuser32.so for "user32.dll".
 * Only the functions IxsaLin's Win32 class declares; each is a no-op that reports success.
 * With no real message hook, the menus are drawn by Mono's own menu windows.
 */
void *SetWindowsHookEx(int idHook, void *lpfn, void *hMod, int dwThreadId)
{
	return (void *)1;
}

int UnhookWindowsHookEx(void *hhk)
{
	return 1;
}

int CallNextHookEx(void *hhk, int nCode, void *wParam, void *lParam)
{
	return 0;
}

int GetWindowThreadProcessId(void *hWnd, int lpdwProcessId)
{
	return 1;
}

int GetClassName(void *hWnd, char *lpClassName, int nMaxCount)
{
	if (lpClassName != 0 && nMaxCount > 0)
		lpClassName[0] = 0;
	return 0;
}

void *GetWindowDC(void *hWnd)
{
	return (void *)1;
}

int ReleaseDC(void *hWnd, void *hDC)
{
	return 1;
}
