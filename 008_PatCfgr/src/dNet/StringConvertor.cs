/*
 * StringConvertor wraps a managed string built or reassigned from a char array, a null-terminated
 * char or sbyte pointer, or a string, and reads it back as a string or char array.
 * StringConvertorBase creates two native pointer vectors in its constructor and releases them
 * through internalCleanUp on both Dispose and finalization. TStrResult is a thinner holder filled
 * from an sbyte pointer or a string.
 */
using System;

namespace dNet
{
	internal abstract partial class StringConvertorBase : IDisposable
	{
		protected unsafe std.PointerVector* m_vec_hglobal;
		protected unsafe std.PointerVector* m_vec_bstr;
		
		protected StringConvertorBase()
		{
			internalInit();
		}
		
		private void OnDispose()
		{
			internalCleanUp();
		}
		
		private void OnFinalize()
		{
			internalCleanUp();
		}
		
		protected virtual void Dispose(bool disposing)
		{
			if(disposing){
				OnDispose();
			}else{
				OnFinalize();
			}
		}
		
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
	
	internal class StringConvertor : StringConvertorBase
	{
		protected string m_String;
		
		public StringConvertor(char[] s)
		{
			m_String = s == null ? null : new string(s);
		}
		
		unsafe public StringConvertor(char* s)
		{
			// A null pointer gives a null string rather than an empty one, and the pointer and
			// array op_Assign overloads follow the same rule.
			m_String = s == null ? null : new string(s);
		}
		
		unsafe public StringConvertor(sbyte* s)
		{
			m_String = s == null ? null : new string(s);
		}
		
		public StringConvertor(string s)
		{
			m_String = s;
		}
		
		public StringConvertor()
		{
			// Unlike a null argument, the parameterless form starts with an empty string.
			m_String = "";
		}
		
		public string op_Assign(char[] s)
		{
			m_String = s == null ? null : new string(s);
			return m_String;
		}
		
		unsafe public string op_Assign(char* s)
		{
			m_String = s == null ? null : new string(s);
			return m_String;
		}
		
		unsafe public string op_Assign(sbyte* s)
		{
			m_String = s == null ? null : new string(s);
			return m_String;
		}
		
		public string op_Assign(string s)
		{
			m_String = s;
			return m_String;
		}
		
		public string op_Implicit()
		{
			return m_String;
		}
		
		public override string ToString()
		{
			return m_String;
		}
		
		public char[] CharArray
		{
			get
			{
				// A null string yields a zero-length array, so CharArray never returns null.
				if(m_String == null) return new char[0];
				return m_String.ToCharArray();
			}
		}
	}
	
	internal class TStrResult
	{
		public string Ptr;
		
		unsafe public TStrResult(sbyte* ptr)
		{
			Ptr = new string(ptr);
		}
		
		public TStrResult(string ptr)
		{
			Ptr = ptr;
		}
		
		public TStrResult()
		{
		}
		
		public string op_Implicit()
		{
			return Ptr;
		}
		
		public TStrResult op_Assign(string ptr)
		{
			Ptr = ptr;
			// Returning this lets the assignment be used as an expression.
			return this;
		}
	}
}
