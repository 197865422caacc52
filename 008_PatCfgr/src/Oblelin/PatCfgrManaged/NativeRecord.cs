/*
 * Wraps a 28-byte sequential native record so managed code can copy or destroy one through
 * pointers by calling into Module1.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Oblelin.PatCfgrManaged
{
	[StructLayout(LayoutKind.Sequential, Size = 28)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct NativeRecord
	{
		public static unsafe void CopyValue(NativeRecord* target, NativeRecord* source)
		{
			Module1.NativeRecordCopy(target, source);
		}

		public static unsafe void Destroy(NativeRecord* target)
		{
			Module1.NativeRecordDestroy(target);
		}
	}
}
