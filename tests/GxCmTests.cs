/*
 * Runs the same string-array checks against the global Module of both assemblies, the one aliased
 * gxlib and the plain one, then checks that gx.Fxvd4 releases its handle once and what cm.cmAccr
 * reports before, during and after code checks. Each theory gets "gx" or "cm", and MakeStringArray
 * and the PUTGSTRINGARRAY call pick the module from it.
 */
extern alias gxlib;
using System;
using System.Runtime.InteropServices;
using Xunit;
using GxModule = gxlib::Module;

// 001_cm and 003_gx each hold a global Module; cm's is plain Module here, gx's is GxModule.
public class GxCmTests
{
    /// <summary>
    /// Pins the managed string so its characters reach the native function as a ushort pointer. The
    /// pointer is only valid inside the fixed block, so the call and the cast to string[] both
    /// happen there. Any part other than "gx" goes to the plain Module.
    /// </summary>
    static unsafe string[] MakeStringArray(string part, string text)
    {
        fixed (char* p = text)
            return (string[])(part == "gx" ? GxModule.GX_MAKESTRINGARRAY((ushort*)p) : Module.GX_MAKESTRINGARRAY((ushort*)p));
    }

    [Theory]
    [InlineData("gx")]
    [InlineData("cm")]
    public void MakeStringArraySplitsAtLineBreaks(string part)
    {
        // A trailing break adds no empty last entry, while two breaks in a row, CRLF counting as
        // one, give an empty entry between them. Empty input gives no entries at all.
        Assert.Equal(new[] { "ab", "cd" }, MakeStringArray(part, "ab\ncd\n"));
        Assert.Equal(new[] { "ab", "", "cd" }, MakeStringArray(part, "ab\r\n\r\ncd"));
        Assert.Empty(MakeStringArray(part, ""));
        // A line longer than 1023 characters comes back cut to 1023: 1100 x's give one entry of
        // 1023, and the other 77 are dropped rather than becoming an entry of their own before
        // "y".
        Assert.Equal(new[] { new string('x', 1023), "y" }, MakeStringArray(part, new string('x', 1100) + "\ny"));
    }

    [Theory]
    [InlineData("gx")]
    [InlineData("cm")]
    public unsafe void PutGStringArrayTurnsNullEntryIntoEmptyString(string part)
    {
        // A native UTF-16 copy of a Cyrillic word and a two-slot pointer array whose second slot
        // is null. The expected result reads that null slot as an empty string.
        IntPtr text = Marshal.StringToHGlobalUni("Контейнер");
        IntPtr array = Marshal.AllocHGlobal(2 * IntPtr.Size);
        try
        {
            ((IntPtr*)array)[0] = text;
            ((IntPtr*)array)[1] = IntPtr.Zero;
            string[] strings = part == "gx" ? GxModule.GX_PUTGSTRINGARRAY((ushort**)array, 2, true)
                : Module.GX_PUTGSTRINGARRAY((ushort**)array, 2, true);
            Assert.Equal(new[] { "Контейнер", "" }, strings);
        }
        finally
        {
            Marshal.FreeHGlobal(text);
        }
    }

    [Fact]
    public void Fxvd4DtorReleasesTheHandleOnce()
    {
        // Any nonzero handle value makes IsValid true. The second __dtor call on an already
        // released handle must not throw, and the object stays invalid.
        var fxvd4 = new gxlib::gx.Fxvd4();
        fxvd4._handle.handle = 7;
        Assert.True(fxvd4.IsValid());
        fxvd4.__dtor();
        Assert.False(fxvd4.IsValid());
        fxvd4.__dtor();
        Assert.False(fxvd4.IsValid());
    }

    [Fact]
    public void CheckCodeAndReadResult()
    {
        // The cast checks the base handle, which is valid from construction. cmAccr's own IsValid
        // stays false until a check has run, GetResult is nonzero, and the length, confidence and
        // image count all read -1.
        var accr = new cm.cmAccr();
        Assert.True(((gxlib::gx.gxHandle)accr).IsValid());
        Assert.False(accr.IsValid());
        Assert.NotEqual(0, accr.GetResult());
        Assert.Equal(-1, accr.GetCodeLength());
        Assert.Equal(-1, accr.GetConfidence());
        Assert.Equal(-1, accr.GetNumberOfImages());

        // GetCodeConfidence follows the last CheckCode: 100 for an accepted code, between 1 and 99
        // for a code differing only in its last digit, and 0 for a three-character code.
        Assert.True(accr.CheckCode("CSQU3054383"));
        Assert.Equal(100, accr.GetCodeConfidence());
        Assert.False(accr.CheckCode("CSQU3054384"));
        int confidence = accr.GetCodeConfidence();
        Assert.InRange(confidence, 1, 99);
        Assert.False(accr.CheckCode("CSQ"));
        Assert.Equal(0, accr.GetCodeConfidence());

        // Checking again makes the getters report that check: result 0, valid, length 11, and a
        // confidence equal to the one GetCodeConfidence gave for the same code.
        Assert.False(accr.CheckCode("CSQU3054384"));
        Assert.Equal(0, accr.GetResult());
        Assert.True(accr.IsValid());
        Assert.Equal(11, accr.GetCodeLength());
        Assert.Equal(confidence, accr.GetConfidence());
        Assert.Equal(0, accr.GetNumberOfImages());

        // Dispose releases the base handle, and the getters fall back to -1. A second Dispose must
        // not throw.
        accr.Dispose();
        Assert.False(((gxlib::gx.gxHandle)accr).IsValid());
        Assert.Equal(-1, accr.GetCodeLength());
        accr.Dispose();
        Assert.False(accr.IsValid());
    }
}
