using System;
using System.Runtime.InteropServices;

namespace dNet
{
	internal abstract partial class StringConvertorBase
	{
		/// <summary>
		/// Each vector is 12 bytes, three 32-bit fields zeroed to start empty.
		/// </summary>
		unsafe private void internalInit()
		{
			m_vec_hglobal = (std.PointerVector*)Marshal.AllocHGlobal(12);
			m_vec_bstr = (std.PointerVector*)Marshal.AllocHGlobal(12);
			for(int i = 0; i < 3; i++)
			{
				((int*)m_vec_hglobal)[i] = 0;
				((int*)m_vec_bstr)[i] = 0;
			}
		}

		/// <summary>
		/// Frees both vectors once; a second call finds them null.
		/// </summary>
		unsafe private void internalCleanUp()
		{
			if(m_vec_hglobal != null)
				Marshal.FreeHGlobal((IntPtr)m_vec_hglobal);
			m_vec_hglobal = null;
			if(m_vec_bstr != null)
				Marshal.FreeHGlobal((IntPtr)m_vec_bstr);
			m_vec_bstr = null;
		}
	}
}
