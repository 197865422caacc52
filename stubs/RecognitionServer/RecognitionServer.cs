// Stand-in for the recognition server that 007_part's Executer sends its images to (the real one
// can't be had). HttpListener on 127.0.0.1: a PUT is answered 200 with a reply computed from the
// body it got, {"length":N,"sha1":"..."}; any other method gets 405.
// Run: mono RecognitionServer.exe PORT   (serves http://127.0.0.1:PORT/ until Enter is pressed)
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

public class RecognitionServer : IDisposable
{
    readonly HttpListener m_listener = new HttpListener();
    readonly Thread m_thread;

    public RecognitionServer(int port)
    {
        m_listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
        m_listener.Start();
        m_thread = new Thread(Serve) { IsBackground = true };
        m_thread.Start();
    }

    void Serve()
    {
        while (m_listener.IsListening)
        {
            HttpListenerContext ctx;
            try { ctx = m_listener.GetContext(); }
            catch (Exception) { return; }
            string reply;
            if (ctx.Request.HttpMethod == "PUT")
            {
                var body = new MemoryStream();
                ctx.Request.InputStream.CopyTo(body);
                byte[] hash;
                using (var sha = SHA1.Create())
                    hash = sha.ComputeHash(body.ToArray());
                reply = string.Format("{{\"length\":{0},\"sha1\":\"{1}\"}}", body.Length,
                    BitConverter.ToString(hash).Replace("-", "").ToLowerInvariant());
            }
            else
            {
                ctx.Response.StatusCode = 405;
                reply = "{\"error\":\"PUT expected\"}";
            }
            byte[] bytes = Encoding.UTF8.GetBytes(reply);
            ctx.Response.ContentType = "application/json";
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }
    }

    public void Dispose()
    {
        m_listener.Close();
    }

    static void Main(string[] args)
    {
        using (new RecognitionServer(int.Parse(args[0])))
        {
            Console.WriteLine("Listening on http://127.0.0.1:{0}/ - press Enter to stop", args[0]);
            Console.ReadLine();
        }
    }
}
