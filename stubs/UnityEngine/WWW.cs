// Stand-in for the Unity engine (a plain one: nothing is drawn).
// WWW: an HTTP(S) GET run on a background task; a coroutine that yields it resumes once it is done.
// The server certificate is checked as usual, except on this machine (127.0.0.1, localhost), where the
// user-centre stand-in's own certificate is accepted.
using System;
using System.Net.Http;
using System.Net.Security;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient s_Client = new HttpClient(new HttpClientHandler
        {
            ServerCertificateCustomValidationCallback = (request, certificate, chain, errors) =>
                errors == SslPolicyErrors.None || IsLoopback(request.RequestUri)
        });

        readonly CancellationTokenSource m_Cancel = new CancellationTokenSource();
        volatile bool m_Done;
        byte[] m_Bytes;
        string m_Error;
        Texture2D m_Texture;

        public readonly string url;

        public WWW(string url)
        {
            this.url = url;
            Task.Run(() => Get());
        }

        static bool IsLoopback(Uri uri)
        {
            return uri != null && (uri.Host == "127.0.0.1" || uri.Host == "localhost");
        }

        async Task Get()
        {
            try
            {
                using (HttpResponseMessage response = await s_Client.GetAsync(url, m_Cancel.Token))
                {
                    m_Bytes = await response.Content.ReadAsByteArrayAsync(m_Cancel.Token);
                    if (!response.IsSuccessStatusCode)
                        m_Error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                m_Error = e.Message;
            }
            m_Done = true;
        }

        public bool isDone
        {
            get { return m_Done; }
        }

        public override bool keepWaiting
        {
            get { return !m_Done; }
        }

        /// <summary>Null while running or when the request succeeded.</summary>
        public string error
        {
            get { return m_Done ? m_Error : null; }
        }

        public byte[] bytes
        {
            get { return m_Done && m_Bytes != null ? m_Bytes : new byte[0]; }
        }

        /// <summary>The reply as UTF-8 text ("" until done).</summary>
        public string text
        {
            get { return Encoding.UTF8.GetString(bytes); }
        }

        /// <summary>The reply as an image; a reply that is not a PNG or JPEG gives Unity's 8x8 stand-in texture.</summary>
        public Texture2D texture
        {
            get
            {
                if (!m_Done)
                    return new Texture2D(8, 8);
                if (m_Texture == null)
                {
                    m_Texture = new Texture2D(8, 8);
                    m_Texture.name = url;
                    m_Texture.LoadImage(bytes);
                }
                return m_Texture;
            }
        }

        public void Dispose()
        {
            m_Cancel.Cancel();
        }
    }
}
