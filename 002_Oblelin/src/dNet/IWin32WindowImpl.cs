/*
 * Presents a raw native window handle as an IWin32Window so it can act as the owner of Windows
 * Forms dialogs.
 */
using System;
using System.Windows.Forms;

namespace dNet
{
    class IWin32WindowImpl : IWin32Window
    {
        IntPtr m_MainWnd;

        public IWin32WindowImpl(IntPtr mainWnd)
        {
            m_MainWnd = mainWnd;
        }

        unsafe public IWin32WindowImpl(WindowHandle * mainWnd)
        {
			m_MainWnd = new IntPtr(mainWnd);
        }

        public virtual IntPtr Handle
        {
            get { return m_MainWnd; }
        }
    }
}
