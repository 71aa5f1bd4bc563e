/*
 * Stands in for the classified-ads site: an HttpListener on 127.0.0.1, on a free port, answering
 * the sign-in, search and ad requests from a JSON data file of users and ads.
 */
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace Obsalin.Host
{
    /// <summary>
    /// Answers login, search and single-ad requests from a JSON file on a loopback port that was
    /// free at startup. Search matches subject text and category, and pages with start and lim.
    /// </summary>
    public class Site
    {
        public readonly string Url;
        readonly HttpListener Listener = new HttpListener();
        readonly JObject Data;

        public Site(string dataFile)
        {
            Data = JObject.Parse(File.ReadAllText(dataFile));
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Listener.Prefixes.Add(Url + "/");
            Listener.Start();
            Task.Run(Serve);
        }

        async Task Serve()
        {
            while (true)
            {
                var context = await Listener.GetContextAsync();
                var (status, body) = Answer(context.Request);
                var bytes = Encoding.UTF8.GetBytes(body);
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        (int, string) Answer(HttpListenerRequest request)
        {
            var path = request.Url.AbsolutePath;
            var query = request.QueryString;
            if (request.HttpMethod == "POST" && path == "/v1/users/login")
            {
                var login = JObject.Parse(new StreamReader(request.InputStream).ReadToEnd());
                var user = Data["users"].FirstOrDefault(u => (string)u["username"] == (string)login["username"] && (string)u["password"] == (string)login["password"]);
                return user == null ? (401, "{}") : (200, new JObject { ["data"] = new JObject { ["name"] = user["name"] } }.ToString());
            }
            if (path == "/v1/search/items")
            {
                var ads = Data["ads"]
                    .Where(a => ((string)a["subject"]).IndexOf(query["q"] ?? "", StringComparison.OrdinalIgnoreCase) >= 0)
                    .Where(a => string.IsNullOrEmpty(query["c"]) || (string)a["category"] == query["c"])
                    .Skip(int.Parse(query["start"])).Take(int.Parse(query["lim"]))
                    .Select(a => new JObject { ["urn"] = a["urn"], ["subject"] = a["subject"], ["url"] = a["url"] });
                return (200, new JObject { ["ads"] = new JArray(ads) }.ToString());
            }
            var ad = Data["ads"].FirstOrDefault(a => path == "/v1/ads/" + a["urn"]);
            return ad == null ? (404, "{}") : (200, ad.ToString());
        }
    }
}
