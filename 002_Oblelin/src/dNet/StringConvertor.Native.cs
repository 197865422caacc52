using System;
using System.Runtime.InteropServices;

namespace dNet
{
    abstract partial class StringConvertorBase
    {
        /// <summary>
        /// Frees every native copy handed out, then the two vectors; a second call finds them
        /// null and does nothing.
        /// </summary>
        unsafe protected void internalCleanUp()
        {
            if (m_vec_hglobal != null)
            {
                for (int i = 0; i < m_vec_hglobal->Count; i++)
                    Marshal.FreeHGlobal((*m_vec_hglobal)[i]);

                m_vec_hglobal->Clear();
                std.Allocator.DeletePtr(m_vec_hglobal);
                m_vec_hglobal = null;
            }

            if (m_vec_bstr != null)
            {
                for (int i = 0; i < m_vec_bstr->Count; i++)
                    Marshal.FreeBSTR((*m_vec_bstr)[i]);

                m_vec_bstr->Clear();
                std.Allocator.DeletePtr(m_vec_bstr);
                m_vec_bstr = null;
            }
        }
    }

    partial class StringConvertor
    {
        public StringConvertor(string s)
        {
            op_Assign(s);
        }

        /// <summary>
        /// A null-terminated 8-bit copy (system code page; UTF-8 under Mono), valid until the
        /// convertor is disposed.
        /// </summary>
        unsafe public sbyte * NativeCharPtr
        {
            get
            {
                IntPtr p = Marshal.StringToHGlobalAnsi(m_String);
                m_vec_hglobal->PushBack(p);
                return (sbyte *)p.ToPointer();
            }
        }

        /// <summary>
        /// A null-terminated UTF-16 copy (a BSTR), valid until the convertor is disposed.
        /// </summary>
        unsafe public char * NativeWideCharPtr
        {
            get
            {
                IntPtr p = Marshal.StringToBSTR(m_String);
                m_vec_bstr->PushBack(p);
                return (char *)p.ToPointer();
            }
        }
    }
}
