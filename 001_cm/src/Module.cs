/*
 * Declares native entry points for the accr engine and the C runtime, plus two helpers that turn
 * wide-character text in native memory into managed string arrays. GX_MAKESTRINGARRAY splits one
 * zero-terminated UTF-16 buffer at line breaks in two passes: it first counts the lines, then
 * copies each one. GX_PUTGSTRINGARRAY copies an array of separate zero-terminated strings and can
 * release the outer array with the C runtime free. Both walk raw pointers, so callers must pass
 * memory that stays readable for the whole call.
 */
using System;
using System.Security;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Reflection;
using gx;
using Microsoft.VisualC;

//-----------------------------------------------------------------
// native functions
//-----------------------------------------------------------------

internal class Module {
	/// <summary>
	/// The msvcrt and cmaccrdotnet imports use the cdecl convention with SetLastError off, so
	/// Marshal.GetLastWin32Error carries nothing from these calls.
	/// </summary>
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe uint wcslen(ushort* str);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int FreeGlobal(void* ptr);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int AllocGlobal(void** ptr, int size);

	[DllImport("cmaccrdotnet.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int CreateHandle(gx._gxHANDLE* handle, ushort* name, ushort* group);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe ushort* wcsncpy(ushort* dest, ushort* src, uint count);

	/// <summary>
	/// Should only receive blocks from the same C runtime's malloc; GX_PUTGSTRINGARRAY uses it to
	/// release the pointer array it was handed.
	/// </summary>
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void free(void* ptr);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int AccrReset(gx._gxHANDLE handle);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int AccrAddImage(gx._gxHANDLE handle, gx._gxIMAGE* image, int count);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe uint wcstombs(sbyte* dest, ushort* src, uint count);

	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* malloc(uint size);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int AccrSetCode(gx._gxHANDLE handle, ushort* code, int length, int* result);

	/// <summary>
	/// Takes the address of a result pointer, so the callee can store where the result record lives
	/// rather than filling caller memory.
	/// </summary>
	[DllImport("cmaccrdotnet.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int AccrGetResult(gx._gxHANDLE handle, cm.CMACCR_RESULT** result);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int AccrReadResult(gx._gxHANDLE handle, cm.CMACCR_RESULT** result);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int FormatError(int code, ushort* buffer, sbyte* text);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int FormatErrorEx(int code, int size, ushort* buffer, sbyte* text);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* memcpy(void* dest, void* src, uint count);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* memset(void* dest, int value, uint count);

	[DllImport("cmaccrdotnet.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int AccrCheckCode(gx._gxHANDLE handle, sbyte* code, int* confidence, int* valid);

	//-----------------------------------------------------------------
	// public static methods
	//-----------------------------------------------------------------

	public static unsafe Array GX_MAKESTRINGARRAY( ushort* str ) 
	{
		unsafe 
		{
		
			int 	nstrings, i;
			uint	ilen;
			Array 	array = null;
			ushort	*tmp;

			// First pass counts lines, and each '\n' ends one; an empty buffer leaves nstrings at
			// 0 and yields an empty array.
			tmp = str; nstrings = 0;
			if( *tmp != 0 )
			{
				while( (tmp != null) && ( *tmp != 0 ) )
				{
					if( *tmp == '\n' )
					{
						nstrings++;
					}
					// Advances by 2 bytes, which is one UTF-16 code unit.
					tmp = (ushort*)((nint)tmp + 2);
				}
				
				// tmp now rests on the terminator, so the unit before it is the last character,
				// and text without a trailing '\n' has one more line; "a\nbc" counts one '\n' plus
				// this final line, giving 2.
				if( *(ushort*)((nint)tmp - 2) != '\n' )
				{
					nstrings++;
				}
			}
			
			array = Array.CreateInstance(typeof(string), nstrings);
			
			// In the second pass str marks the start of line i and tmp scans to its end, stopping
			// at the terminator, '\r' or '\n'.
			for( i = 0, tmp = str; i < nstrings; i++ )
			{
				while ( (*tmp != 0 ) && ( *tmp != '\r' ) && ( *tmp != '\n' ) )
					tmp = (ushort*)((nint)tmp + 2);

				// The byte distance halved is the line length in characters; a longer line is cut
				// to its first 1023 characters.
				ilen = (uint)(( (nint)tmp - (nint)str ) >> 1);
				if( ilen > 1023 ) { ilen = 1023; }
				array.SetValue( Marshal.PtrToStringUni( new IntPtr( str ), (int)ilen ), i );
				// Skipping '\r' and then '\n' consumes a CRLF pair as one break, so "a\r\nb"
				// yields "a" and "b" with no stray carriage return.
				if( *tmp == '\r' ) 
					tmp = (ushort*)((nint)tmp + 2);
				if( *tmp == '\n' ) 
					tmp = (ushort*)((nint)tmp + 2);

				// The next line begins just past the break.
				str = tmp;
			}	

			return array;
		}
	}

	public static unsafe string[] GX_PUTGSTRINGARRAY(ushort **_array, int nitems, [MarshalAs(UnmanagedType.U1)]
	 bool free)
	{
		int items;
		string[] result = null;

		// nitems is taken as the exact count, and no entry beyond it is read.
		result = new string[nitems];

		for (items = 0; items < nitems; ++items)
		{
			// A null entry becomes an empty string (PtrToStringUni refuses a null pointer).
			result[items]= (_array[items]!= null)? Marshal.PtrToStringUni(new IntPtr( _array[items]), (int)wcslen(_array[items])): "";
		}

		// Only the array of pointers is released; the strings it pointed at are left to whoever
		// owns them.
		if (free && (_array!=null))
			Module.free(_array);
		
		return result;
	}
}
