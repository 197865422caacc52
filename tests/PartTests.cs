/*
 * Exercises Executer both through its static registry, where Register, Inst, countClients and
 * Destroy act on clients kept by integer id, and as an instance that posts bytes to a recognition
 * server and returns the reply text or null.
 */
using System.Net;
using System.Net.Sockets;
using Xunit;

public class PartTests
{
    /// <summary>
    /// Binding to port 0 lets the system pick an unused loopback port, and the listener stops at
    /// once so a server can take it.
    /// </summary>
    static int FreePort()
    {
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    /// <summary>
    /// Only the client registered with a second URL counts as an mmr client, so two detectors give
    /// one mmr; countClients writes through pointers, hence unsafe.
    /// </summary>
    [Fact]
    public unsafe void RegisterInstCountDestroy()
    {
        Executer.Register(101, "http://127.0.0.1:1/", null, 0, 60);
        Executer.Register(102, "http://127.0.0.1:1/", "http://127.0.0.1:2/", 1, 60);
        Assert.NotNull(Executer.Inst(101));
        Assert.NotSame(Executer.Inst(101), Executer.Inst(102));
        int detectors, mmrs;
        Executer.countClients(&detectors, &mmrs);
        Assert.Equal(2, detectors);
        Assert.Equal(1, mmrs);
        Executer.Destroy(101);
        Executer.Destroy(102);
        Assert.Null(Executer.Inst(101));
        Assert.Null(Executer.Inst(102));
    }

    [Fact]
    public void ExecuteAndExecuteMmrAgainstServer()
    {
        int port = FreePort();
        string url = "http://127.0.0.1:" + port + "/";
        using (new RecognitionServer(port))
        using (var ex = new Executer(url, url + "mmr", 1, 60))
        {
            string a = ex.Execute(new byte[] { 0xFF, 0xD8, 1, 2, 3 });
            string b = ex.ExecuteMmr(new byte[] { 0xFF, 0xD8, 9 });
            Assert.Contains("\"length\":5", a);
            Assert.Contains("\"length\":3", b);
            // A different body must give a different reply, so replies are not reused between
            // calls.
            Assert.NotEqual(ex.Execute(new byte[] { 0xFF, 0xD8, 1, 2, 4 }), a);
        }
        // With no server listening on a fresh port, Execute returns null.
        using (var ex = new Executer("http://127.0.0.1:" + FreePort() + "/", null, 0, 60))
            Assert.Null(ex.Execute(new byte[] { 1 }));
    }

    [Fact]
    public void LicenceCheckOncePerInterval()
    {
        using (var ex = new Executer("http://127.0.0.1:1/", null, 0, 3600))
        {
            // Within the 3600 interval the first call asks for a check and the second does not.
            Assert.True(ex.NeedToCheckIfLicenseStillValid());
            Assert.False(ex.NeedToCheckIfLicenseStillValid());
        }
    }
}
