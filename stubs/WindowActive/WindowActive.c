/* Stand-in for WindowActive.dll (AppMainPlatform WinAPILib.SetAbsoluteForegroundWindow), which on
 * Windows forces a window to the foreground past the focus-stealing rules. Under Mono and X there
 * are no such rules to get past, and the forms activate themselves, so it does nothing. */
void SetAbsoluteForegroundWindow(void *hWnd)
{
}
