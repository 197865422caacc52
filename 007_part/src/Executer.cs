/*
 * Keeps a static, lock-guarded registry of HTTP clients keyed by an integer client id, where each
 * instance sends raw image bytes in a PUT request to its configured endpoint and returns the
 * response body as text. Callers create entries with Register, look them up with Inst, and remove
 * them with Destroy, which also disposes the entry. Each instance also throttles license checks
 * using a stored timestamp and a configured interval in seconds.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Diagnostics;

internal class Executer : IDisposable
{
    public Executer(string uri, string mmrUri, int mmr, int checkLicenseValidityIntervalSeconds)
    {
        m_uri = new Uri(uri);
        m_mmrUri = mmrUri != null ? new Uri(mmrUri) : null;
        m_mmr = mmr;
        CHECK_LICENSE_VALIDITY_INTERVAL_SECONDS = checkLicenseValidityIntervalSeconds;
        m_httpClient = new HttpClient();
    }

    /// <summary>
    /// Stores a new client under clientId; one already registered there is destroyed first.
    /// </summary>
    public static Executer Register(int clientId, string uri, string mmrUri, int mmr, int checkLicenseValidityIntervalSeconds)
    {
        // Destroy takes this same lock again; C# locks are reentrant, so the nested call on the
        // same thread does not block.
        lock (m_clients)
        {
            Destroy(clientId);
            Executer ex = new Executer(uri, mmrUri, mmr, checkLicenseValidityIntervalSeconds);
            m_clients.Add(clientId, ex);
            return ex;
        }
    }

    public static Executer Inst(int clientId)
    {
        lock (m_clients)
        {
            // Unknown ids yield null rather than an exception, so callers must check the result.
            if (m_clients.ContainsKey(clientId))
                return m_clients[clientId];

            return null;
        }
    }

    /// <summary>
    /// Writes two counts through caller-supplied pointers: all registered clients, and those with a
    /// nonzero mmr value; for example, clients with mmr 0, 1 and 2 give 3 and 2.
    /// </summary>
    unsafe public static void countClients(int* countDetectorObjects, int* countMmrObjects)
    {
        lock (m_clients)
        {
            *countDetectorObjects = m_clients.Count;
            *countMmrObjects = 0;
            foreach (Executer ex in m_clients.Values)
            {
                if (ex.m_mmr != 0)
                {
                    ++(*countMmrObjects);
                }
            }
        }
    }

    int CHECK_LICENSE_VALIDITY_INTERVAL_SECONDS;

    public static void Destroy(int clientId)
    {
        lock (m_clients)
        {
            if (m_clients.ContainsKey(clientId))
            {
                Executer ex = m_clients[clientId];
                // Removal and disposal both happen under the lock, so Inst cannot return this
                // instance once disposal has begun.
                m_clients.Remove(clientId);
                ex.Dispose();
            }
        }
    }

    static Dictionary<int, Executer> m_clients = new Dictionary<int, Executer>();

    int m_mmr;

    Uri m_uri;
    HttpClient m_httpClient;

    Uri m_mmrUri;
    HttpClient m_mmrHttpClient;


    public string Execute(byte[] jpgBin)
    {
        return execute(jpgBin, m_uri);
    }


    public string ExecuteMmr(byte[] jpgBin)
    {
        return execute(jpgBin, m_mmrUri);
    }

    /// <summary>
    /// Starts at the default DateTime, so the first call to NeedToCheckIfLicenseStillValid returns
    /// true.
    /// </summary>
    DateTime m_lastCheckLicenseValidityTime;

    /// <summary>
    /// Returns true at most once per interval and restarts the timer whenever it does; Math.Abs
    /// makes a clock moved backwards past the interval trigger too. With an interval of 60 and a
    /// last check 61 seconds ago, it returns true.
    /// </summary>
    public bool NeedToCheckIfLicenseStillValid()
    {
        DateTime now = DateTime.Now;
        TimeSpan d = now.Subtract(m_lastCheckLicenseValidityTime);
        if (Math.Abs(d.TotalSeconds) > CHECK_LICENSE_VALIDITY_INTERVAL_SECONDS)
        {
            m_lastCheckLicenseValidityTime = DateTime.Now;
            return true;
        }

        return false;
    }


    /// <summary>
    /// Blocks on both the send and the body read through .Result. Any exception is traced and
    /// turned into a null return, and the HTTP status is not checked, so an error response's body
    /// is returned as text.
    /// </summary>
    string execute(byte[] jpgBin, Uri uri)
    {
        Trace.WriteLine("neuro: Executer::execute");
        try
        {
            var image = new ByteArrayContent(jpgBin);

            var request = new HttpRequestMessage();
            request.Method = HttpMethod.Put;
            request.RequestUri = uri;
            request.Content = image;

            return m_httpClient.SendAsync(request).Result.Content.ReadAsStringAsync().Result;
        }
        catch (Exception ex)
        {
            Trace.WriteLine(string.Format("ZaldaLin::execute Ex: {0}", ex.ToString()));
        }

        return null;
    }

    private string toRelativeRoi(double d)
    {
        // format double to invariant culture string
        return d.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
    }


    /// <summary>
    /// The disposing=false path releases nothing.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            // dispose managed resoures
            if (m_httpClient != null)
                m_httpClient.Dispose();
        }
    }
    public void Dispose()
    {
        Dispose(true);
        // Suppress finalization.
        GC.SuppressFinalize(this);
    }
}
