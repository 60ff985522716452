// Stand-in for the user centre (HTTPS, on 127.0.0.1 only, with a certificate made at start for the loopback
// address): the notice, the server list, the white list and "my servers", each answered from the query and from
// the server's state. A request whose Sign is not the MD5 of its signed fields is refused (state -1: the client's
// sign error).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using LitJson;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace GameServerStandIn
{
    public class UserCentre
    {
        readonly World world;
        WebApplication app;

        public UserCentre(World world)
        {
            this.world = world;
        }

        public int Port { get; private set; }

        public void Start(int port)
        {
            // No settings files to watch: each watcher would take one of the machine's few inotify instances.
            Environment.SetEnvironmentVariable("DOTNET_hostBuilder__reloadConfigOnChange", "false");
            WebApplicationBuilder builder = WebApplication.CreateSlimBuilder();
            builder.Logging.ClearProviders();
            X509Certificate2 cert = LoopbackCertificate();
            builder.WebHost.ConfigureKestrel(k => k.Listen(IPAddress.Loopback, port, l => l.UseHttps(cert)));
            app = builder.Build();
            app.MapGet("/rpc/handle", (HttpContext c) => Results.Text(Handle(c.Request.Query), "application/json"));
            app.MapGet("/MessRPC", (HttpContext c) => Results.Text(MessRpc(c.Request.Query), "application/json"));
            app.StartAsync().GetAwaiter().GetResult();
            Uri uri = new Uri(app.Urls.First());
            Port = uri.Port;
        }

        public void Stop()
        {
            if (app != null)
                app.StopAsync().GetAwaiter().GetResult();
        }

        static X509Certificate2 LoopbackCertificate()
        {
            using (RSA rsa = RSA.Create(2048))
            {
                CertificateRequest req = new CertificateRequest("CN=127.0.0.1", rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                SubjectAlternativeNameBuilder san = new SubjectAlternativeNameBuilder();
                san.AddIpAddress(IPAddress.Loopback);
                san.AddDnsName("localhost");
                req.CertificateExtensions.Add(san.Build());
                using (X509Certificate2 cert = req.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(1)))
                    return X509CertificateLoader.LoadPkcs12(cert.Export(X509ContentType.Pfx), null);
            }
        }

        /// <summary>The MD5 (lower-case hex) of the query's fields but Act and Sign, sorted by name, joined as
        /// name=value with '&', followed by the game key: the client's signing rule.</summary>
        public static string Sign(IEnumerable<KeyValuePair<string, string>> fields, string key)
        {
            string signed = string.Join("&", fields.Where(f => f.Key != "Act" && f.Key != "Sign")
                .OrderBy(f => f.Key, StringComparer.Ordinal).Select(f => f.Key + "=" + f.Value)) + key;
            using (MD5 md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(signed.Trim())).Select(b => b.ToString("x2")));
        }

        string Handle(IQueryCollection q)
        {
            Dictionary<string, string> fields = q.ToDictionary(p => p.Key, p => p.Value.ToString());
            JsonData reply = new JsonData();
            string sign;
            if (!fields.TryGetValue("Sign", out sign) || sign != Sign(fields, world.GameKey))
            {
                reply["state"] = -1;
                reply["data"] = "bad sign";
                return reply.ToJson();
            }
            string act;
            fields.TryGetValue("Act", out act);
            switch (act)
            {
                case "GetAnment":
                    // -2: no notice (the client then opens no notice window).
                    reply["state"] = string.IsNullOrEmpty(world.Notice) ? -2 : 1;
                    reply["data"] = world.Notice;
                    break;
                case "ServerList":
                    reply["state"] = 1;
                    reply["data"] = ServerList(Int(fields, "PageNumber", 1), Int(fields, "PageSize", 20), Int(fields, "SvrID", 0));
                    break;
                case "WhiteList":
                {
                    World.ServerEntry s = world.Server(Int(fields, "SvrID", 0));
                    if (s == null)
                    {
                        reply["state"] = 0;
                        break;
                    }
                    JsonData data = new JsonData();
                    data["svrID"] = s.id;
                    data["name"] = s.name;
                    data["ip"] = s.ip;
                    data["port"] = s.port.ToString();
                    data["mappingSvrID"] = 0;
                    reply["state"] = 1;
                    reply["data"] = data;
                    break;
                }
                case "MyServerList":
                {
                    string user;
                    fields.TryGetValue("UserID", out user);
                    JsonData history = new JsonData();
                    history.SetJsonType(JsonType.Array);
                    foreach (World.ServerEntry s in world.History(user))
                    {
                        JsonData h = new JsonData();
                        h["svrNO"] = s.id;
                        h["svrName"] = s.name;
                        h["state"] = s.status;
                        h["ip"] = s.ip;
                        h["port"] = s.port.ToString();
                        history.Add(h);
                    }
                    JsonData data = new JsonData();
                    data["history"] = history;
                    reply["state"] = 1;
                    reply["data"] = data;
                    break;
                }
                default:
                    reply["state"] = 0;
                    break;
            }
            return reply.ToJson();
        }

        JsonData ServerList(int pageNumber, int pageSize, int lastID)
        {
            List<World.ServerEntry> all = world.Servers;
            JsonData data = new JsonData();
            data["introduced"] = Entry(all[all.Count - 1]);
            World.ServerEntry last = world.Server(lastID);
            data["lastlogin"] = last != null ? Entry(last) : null;
            JsonData page = new JsonData();
            page["pageNumber"] = pageNumber;
            page["pageSize"] = pageSize;
            page["total"] = all.Count;
            data["page"] = page;
            JsonData list = new JsonData();
            list.SetJsonType(JsonType.Array);
            foreach (World.ServerEntry s in all.Skip(Math.Max(0, pageNumber - 1) * pageSize).Take(pageSize))
                list.Add(Entry(s));
            data["serverList"] = list;
            return data;
        }

        static JsonData Entry(World.ServerEntry s)
        {
            JsonData e = new JsonData();
            e["svrid"] = s.id;
            e["svrname"] = s.name;
            e["ip"] = s.ip;
            e["port"] = s.port.ToString();
            e["status"] = s.status;
            return e;
        }

        string MessRpc(IQueryCollection q)
        {
            JsonData reply = new JsonData();
            reply["is"] = world.CdkOpen ? "1" : "0";
            return reply.ToJson();
        }

        static int Int(Dictionary<string, string> fields, string name, int fallback)
        {
            string v;
            int n;
            return fields.TryGetValue(name, out v) && int.TryParse(v, out n) ? n : fallback;
        }
    }
}
