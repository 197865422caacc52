/*
 * Holds a managed string and its native copies. The base class allocates two native vector headers
 * at construction and cleans them up on Dispose or finalization. StringConvertor keeps the text
 * set through the op_Assign overloads and exposes it as a string, a char array and native
 * pointers.
 */
using System;

namespace dNet
{
    abstract partial class StringConvertorBase : IDisposable
    {
        protected unsafe std.NativeVector* m_vec_hglobal;
        protected unsafe std.NativeVector* m_vec_bstr;

        // protected constructor prohibits creating
        // instance directly from this class:
        protected StringConvertorBase()
        {
            internalInit();
        }

        ~StringConvertorBase()
        {
            internalCleanUp();
        }

        unsafe protected void internalInit()
        {
            // Each header is twelve bytes, written as three zero ints before use; if the
            // allocation fails, the field stays null.
            std.NativeVector* hglobal = (std.NativeVector*)std.Allocator.New(12u);
            if (hglobal != null)
            {
                int* fields = (int*)hglobal;
                fields[0] = 0;
                fields[1] = 0;
                fields[2] = 0;
            }
            m_vec_hglobal = hglobal;

            std.NativeVector* bstr = (std.NativeVector*)std.Allocator.New(12u);
            if (bstr != null)
            {
                int* fields = (int*)bstr;
                fields[0] = 0;
                fields[1] = 0;
                fields[2] = 0;
            }
            m_vec_bstr = bstr;
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Both branches do the same cleanup because it touches only native memory.
                internalCleanUp();
            }
            else
            {
                internalCleanUp();
            }
        }

        // Implement IDisposable.
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    partial class StringConvertor : StringConvertorBase
    {
        /// <summary>
        /// Null until an op_Assign runs; until then ToString and op_Implicit return null, while
        /// CharArray returns an empty array.
        /// </summary>
        protected string m_String;

        // type conversion operators
        public string op_Assign(char[] s)
        {
            // Each op_Assign overload turns a null argument into an empty string, so after any
            // assignment m_String is never null.
            if (s == null)
                m_String = string.Empty;
            else
                m_String = new string(s);

            return m_String;
        }

        unsafe public string op_Assign(char * s)
        {
            if (s == null)
                m_String = string.Empty;
            else
                m_String = new string(s);

            return m_String;
        }

        unsafe public string op_Assign(sbyte * s)
        {
            // The sbyte overload reads a zero-terminated narrow string, and the char overload
            // reads a zero-terminated wide one.
            if (s == null)
                m_String = string.Empty;
            else
                m_String = new string(s);

            return m_String;
        }

        public string op_Assign(string s)
        {
            if (s == null)
                m_String = string.Empty;
            else
                m_String = s;

            return m_String;
        }

        // implicit conversion operators
        public string op_Implicit()
        {
            return m_String;
        }

        // override a few base class methods:
        public override string ToString()
        {
            return m_String;
        }

        /// <summary>
        /// These give NativeCharPtr and NativeWideCharPtr a second name.
        /// </summary>
        unsafe public sbyte * NativeCharPtrC { get { return NativeCharPtr; } }
        unsafe public char * NativeWideCharPtrC { get { return NativeWideCharPtr; } }

        public char[] CharArray
        {
            get
            {
                if (m_String == null)
                    return new char[0];

                return m_String.ToCharArray();
            }
        }
    }
}
