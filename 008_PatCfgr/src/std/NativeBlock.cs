/*
 * Lets managed code copy one native block into another through pointers via Module1.
 */
using System.Runtime.CompilerServices;

namespace std
{
	[NativeCppClass]
	internal struct NativeBlock
	{
		public static unsafe void CopyBlock(NativeBlock* target, NativeBlock* source)
		{
			Module1.NativeBlockCopy(target, source);
		}
	}
}
