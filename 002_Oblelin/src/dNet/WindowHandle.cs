namespace dNet
{
    /// <summary>
    /// Opaque native window (HWND) that IWin32WindowImpl wraps.
    /// </summary>
    struct WindowHandle
    {
        public int unused;
    }
}
