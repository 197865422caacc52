/*
 * Checks that TWMIInfo reports the same computer name as Environment.MachineName, and that
 * disposing it twice closes its logger only once. The logger is read from the private m_LoggerWrp
 * field by reflection. A listener that counts Close calls is added to it before the two Dispose
 * calls.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using Oblelin.HwPlatformInfoManaged;
using Xunit;

public class HwPlatformInfoTests
{
    /// <summary>
    /// Counts Close calls. The Write overrides discard text, so logging during the test has no
    /// effect.
    /// </summary>
    class CloseCounter : TraceListener
    {
        public int Closed;
        public override void Write(string message) { }
        public override void WriteLine(string message) { }
        public override void Close() { Closed++; }
    }

    [Fact]
    public void ComputerNameThroughWmiAndDisposeReleasesLoggerOnce()
    {
        var wmi = new TWMIInfo();
        Assert.Equal(Environment.MachineName, wmi.GetComputerName());

        var logger = (HwPlatformLogger)typeof(TWMIInfo)
            .GetField("m_LoggerWrp", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(wmi);
        var counter = new CloseCounter();
        logger.op_MemberSelection().Listeners.Add(counter);
        wmi.Dispose();
        wmi.Dispose();
        Assert.Equal(1, counter.Closed);
    }
}
