/* Stand-in for Windows' user32.dll: ReleaseCapture and SendMessage, which MainForm_MouseDown
 * calls to let the user drag the borderless window. Moving a window is Windows' work; here both
 * return success and do nothing. Built to libuser32.so, which Mono loads for "user32.dll". */
int ReleaseCapture(void)
{
    return 1;
}

long SendMessage(void *hWnd, int msg, int wParam, int lParam)
{
    return 0;
}
