/*
 * Holds a four-byte native block taken from Module1.@new when the object is built. op_Implicit
 * hands out the raw pointer, and Dispose goes through Destroy, which frees the block and then
 * nulls the pointer.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Oblelin.DnfMngManaged
{
internal class NativeBuffer : IDisposable
{
  protected unsafe uint* m_Ptr = (uint*) Module1.@new(4U);

  public NativeBuffer()
  {
  }

  public unsafe void Destroy()
  {
    Module1.delete(this.m_Ptr, 4U);
    this.m_Ptr = null;
  }

  [SpecialName]
  public unsafe uint* op_Implicit()
  {
    return this.m_Ptr;
  }

  [HandleProcessCorruptedStateExceptions]
  protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
  {
    this.Destroy();
  }

  public void Dispose()
  {
    this.Dispose(true);
    GC.SuppressFinalize(this);
  }
}
}
