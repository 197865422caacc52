using System;
using System.Runtime.InteropServices;
using System.Security;

namespace gx
{
	/// <summary>
	/// The value is exposed as a plain integer, so these three numbers must not be renumbered.
	/// </summary>
	public enum GX_CAPTURESTATUSES
	{
		GX_CAPSTAT_ERROR = 0,
		GX_CAPSTAT_RUNNING = 1,
		GX_CAPSTAT_READY = 2
	}

	/// <summary>
	/// Each member is a distinct bit, so several can be OR-ed into one mask.
	/// </summary>
	public enum GX_SIGNALTYPES
	{
		GX_SIGNAL_PAL = 0x01,
		GX_SIGNAL_NTSC = 0x02,
		GX_SIGNAL_NON_INTERLACED = 0x04,
		GX_SIGNAL_FULL_FRAME = 0x08
	}

	public enum GX_FIELDTYPES
	{
		GX_FIELD_ODD = 0x01,
		GX_FIELD_EVEN = 0x02,
		/// <summary>
		/// Equals GX_FIELD_ODD | GX_FIELD_EVEN, so a mask test for either field matches it.
		/// </summary>
		GX_FIELD_ANY = 0x03,
		GX_FIELD_SINGLE = 0x04
	}

	public enum FXVD4_ERROR_CODES
	{
		FXVD4_ENOFXVD4 = 0x20018000,
		FXVD4_EINTERNAL_EXCEPTION = 0x20018001,
		FXVD4_EINVALIDFORMAT = 0x20018002,
		FXVD4_ENOVIDEOSIGNAL = 0x20018003,
		FXVD4_ECAPTURE = 0x20018004,
		FXVD4_ETRANSFER = 0x20018005,
		FXVD4_EINVALIDCHANNEL = 0x20018006,
		FXVD4_EFIELDDETECT = 0x20018007,
		FXVD4_EINTERNALCOM = 0x20018008,
		FXVD4_EFXVD4NOIMAGE = 0x20018050,
		FXVD4_EFXVD4LIVE = 0x20018051
	}

	 /// <summary>
	 /// Only stores the two public fields. The getters return them unchanged, and Dispose is empty
	 /// but virtual so a derived class can release its own resources.
	 /// </summary>
	 public class gxCaptureInfo : IDisposable
	 {
		 /// <summary>
		 /// Get Capture Time from the captured image
		 /// </summary>
		 /// <returns>(ulong) The Capture Time in MilliSeconds</returns>
		public ulong captime;
		 public ulong GetCaptureTime()
		 {
			 return captime;
		 }

		 /// <summary>
		 /// Get field order from the captured image
		 /// </summary>
		 /// <returns>(int) field order (normal or reverse)</returns>
		 public int order;
		 public int GetFieldOrder()
		 {
			 return order;
		 }
 
		public virtual void Dispose()
		{
		}
	 }

	 public class Fxvd4 : gxHandle
	 { 
        /// <summary>
        /// Calls GC.SuppressFinalize first, so the collector will not finalize this instance again.
        /// It then uses reflection to invoke the non-public instance Finalize declared on
        /// System.Object.
        /// </summary>
        public void __dtor() { System.GC.SuppressFinalize(this); typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(this, null); }
    }
}
/// <summary>
/// Collects cdecl P/Invoke entry points for the C runtime and the two native libraries. It also
/// holds helpers that turn native wide-string buffers into managed string arrays.
/// </summary>
internal class Module
{
	/// <summary>
	/// SuppressUnmanagedCodeSecurity skips the per-call stack-walk permission check. SetLastError =
	/// false means the OS error code is not kept for Marshal.GetLastWin32Error.
	/// </summary>
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe uint wcslen(ushort* p0);
	/// <summary>
	/// GX_PUTGSTRINGARRAY calls this to release the pointer array when its free flag is set.
	/// </summary>
	[DllImport("GXDOTNET.DLL", CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int FreeGlobal(void* p0);
	[DllImport("GXDOTNET.DLL", CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int AllocGlobal(void** p0, int p1);
	[DllImport("fxvd4dotnet.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int CreateHandle(gx._gxHANDLE* p0, ushort* p1, ushort* p2);
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe ushort* wcsncpy(ushort* p0, ushort* p1, uint p2);
	[DllImport("fxvd4dotnet.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int s(gx._gxHANDLE p0, int* p1);
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* memset(void* p0, int p1, uint p2);
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int FormatError(int p0, ushort* p1, sbyte* p2);
	[DllImport("fxvd4dotnet.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int FormatErrorEx(int p0, int p1, ushort* p2, sbyte* p3);
	[DllImport("fxvd4dotnet.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int w(gx._gxHANDLE p0, gx._gxIMAGE* p1, gx.gxCAPINFO* p2);
	[DllImport("fxvd4dotnet.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int x(gx._gxHANDLE p0, int p1, byte* p2);

	//============================================================================
	// Makes Array of Strings from one long argv with '\n' at its end of line
	//----------------------------------------------------------------------------
	 public static unsafe System.Array GX_MAKESTRINGARRAY(ushort* str)
	 {
	     System.Array array = null;
	
	     ushort* ptr = str;
	     int nitems = 0;
	
	     // First pass counts lines: each LF adds one, plus one more if the text does not end in
	     // LF. For example, "ab\ncd" gives 2 and "ab\n" gives 1. An empty string gives 0.
	     if (*ptr != 0)
	     {
	         while (*ptr != 0)
	         {
	             if (*ptr == 10)
	                 nitems += 1;
	             ptr++;
	         }
	         if (*(ptr - 1) != 10)
	             nitems += 1;
	     }
	
	     // With nitems 0 the loop below never runs and an empty array is returned.
	     array = System.Array.CreateInstance(typeof(System.String), nitems);
	
	     int idx = 0;
	     ptr = str;
	
	     while (idx < nitems)
	     {
	         // A line ends at NUL, CR or LF. The end character is left unconsumed so it can be
	         // skipped below.
	         while ((*ptr != 0) && (*ptr != 13) && (*ptr != 10))
	             ptr++;

	         int b = (int)(ptr - str);
	
	        // Caps each line at 1023 characters; longer lines are truncated, not split.
	        if (b > 1023)
	            b = 1023;
	
	        array.SetValue(System.Runtime.InteropServices.Marshal.PtrToStringUni(new System.IntPtr(str), b), idx);
	
	         // Skipping CR, then LF, treats CRLF as one break. For example, "a\r\nb" yields "a"
	         // and "b".
	         if (*ptr == 13)
	             ptr++;
	         if (*ptr == 10)
	             ptr++;
	
	         // The next line starts right after the break, and b is measured from here.
	         str = ptr;
	         idx++;
	     }
	
	     return array;
	 }
	
	 /// <summary>
	 /// Copies nitems native wide strings into a new managed array. The bool is marshaled as one
	 /// byte.
	 /// </summary>
	 public static unsafe System.String [] GX_PUTGSTRINGARRAY(ushort** array, int nitems, [MarshalAs(UnmanagedType.U1)] bool free)
	 {
	     System.String[] aux = null;
	
	     aux = new System.String[nitems];
	
	     for (int n = 0; n < nitems; n++)
	     {
	         // wcslen gives the character count without the terminator, so PtrToStringUni copies
	         // exactly the text.
	         uint count = (array[n] != null) ? Module.wcslen(array[n]) : 0;
	
	         // A null entry gives an empty string (PtrToStringUni refuses a null pointer).
	         aux[n] = (array[n] != null) ? System.Runtime.InteropServices.Marshal.PtrToStringUni(new System.IntPtr(array[n]), (int)count) : "";
	     }
	
	     // Only the outer pointer array is passed to FreeGlobal here; the individual string
	     // buffers are not freed.
	     if (free && (array != null))
	         Module.FreeGlobal(array);
	
	     return aux;
	 }
}
