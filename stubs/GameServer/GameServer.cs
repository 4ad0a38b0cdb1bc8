// Stand-in for the game's server (not the real one): listens on 127.0.0.1 only and answers each route the
// game calls with code 1 and the data of replies/<route>.json; "{{key}}" in a string takes the request's value of key.
// WebUtil's base (<domain>api/<route>) gets plain JSON; ToolsHttp's base (<domain>enc/api/<route>) gets the
// reply AES-ECB/PKCS7 encrypted and Base64 encoded with the key ToolsHttp names, as the game's protocol wants.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace GameServerStandIn
{
    public sealed class GameServer : IDisposable
    {
        const string AesKey = "AES_KEY_16_CHARS";
        readonly HttpListener listener = new HttpListener();
        readonly string repliesDir;

        /// <summary>Base address, e.g. http://127.0.0.1:5123/ : WebUtil.domain.</summary>
        public string BaseUrl { get; }
        /// <summary>ToolsHttp.Host: replies come back encrypted.</summary>
        public string ToolsHost => BaseUrl + "enc/api/";
        /// <summary>Every request seen, as (route, body), for tests.</summary>
        public ConcurrentQueue<(string Route, string Body)> Requests { get; } = new ConcurrentQueue<(string, string)>();
        /// <summary>Replies that a test puts in place of a route's file, e.g. a failing code.</summary>
        public ConcurrentDictionary<string, string> Overrides { get; } = new ConcurrentDictionary<string, string>();

        GameServer(int port, string replies)
        {
            repliesDir = replies ?? FindReplies();
            BaseUrl = $"http://127.0.0.1:{port}/";
            listener.Prefixes.Add(BaseUrl);
            listener.Start();
            Task.Run(Loop);
        }

        public static GameServer Start(int port = 0, string replies = null)
        {
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            return new GameServer(port, replies);
        }

        static string FindReplies()
        {
            foreach (var start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
            for (var dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
            {
                foreach (var candidate in new[] { Path.Combine(dir.FullName, "replies"), Path.Combine(dir.FullName, "stubs", "GameServer", "replies") })
                    if (Directory.Exists(candidate)) return candidate;
            }
            throw new DirectoryNotFoundException("replies folder of the game server stand-in");
        }

        async Task Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = await listener.GetContextAsync(); }
                catch { return; }
                _ = Task.Run(() => Answer(ctx));
            }
        }

        void Answer(HttpListenerContext ctx)
        {
            string path = ctx.Request.Url.AbsolutePath.TrimStart('/');
            bool encrypted = path.StartsWith("enc/");
            if (encrypted) path = path.Substring(4);
            string route = path.StartsWith("api/") ? path.Substring(4) : path;
            string body;
            using (var reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
            Requests.Enqueue((route, body));

            string reply = Reply(route, body);
            if (encrypted) reply = Encrypt(reply);
            byte[] bytes = Encoding.UTF8.GetBytes(reply);
            ctx.Response.ContentType = encrypted ? "text/plain; charset=utf-8" : "application/json; charset=utf-8";
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }

        /// <summary>The reply text for a route and request body.</summary>
        public string Reply(string route, string body)
        {
            if (Overrides.TryGetValue(route, out string given)) return given;
            string file = Path.Combine(repliesDir, route.Replace('/', Path.DirectorySeparatorChar) + ".json");
            if (route.Contains("..") || !File.Exists(file))
                return new JObject { ["code"] = 0, ["msg"] = "unknown route " + route, ["success"] = false }.ToString();
            JToken reply = JToken.Parse(File.ReadAllText(file));
            JObject request = ParseBody(body);
            foreach (var value in reply.SelectTokens("$..*").OfType<JValue>().ToList())
            {
                if (value.Type != JTokenType.String) continue;
                string text = (string)value.Value;
                if (text.StartsWith("{{") && text.EndsWith("}}"))
                {
                    JToken asked = request[text.Substring(2, text.Length - 4)];
                    value.Replace(asked != null ? asked.DeepClone() : JValue.CreateString(""));
                }
                else if (text.Contains("{{"))
                    value.Value = Regex.Replace(text, "{{(\\w+)}}", m => (string)request[m.Groups[1].Value] ?? "");
            }
            return reply.ToString(Newtonsoft.Json.Formatting.None);
        }

        /// <summary>A JSON object body as it is, or form text "a=1&amp;b=2" as {"a":"1","b":"2"}.</summary>
        static JObject ParseBody(string body)
        {
            var result = new JObject();
            if (string.IsNullOrWhiteSpace(body)) return result;
            string text = body.Trim();
            if (text.StartsWith("{"))
            {
                try { return JObject.Parse(text); }
                catch (Newtonsoft.Json.JsonException) { }
            }
            foreach (var pair in text.Split('&'))
            {
                int eq = pair.IndexOf('=');
                if (eq > 0) result[WebUtility.UrlDecode(pair.Substring(0, eq))] = WebUtility.UrlDecode(pair.Substring(eq + 1));
            }
            return result;
        }

        static string Encrypt(string text)
        {
            using var aes = Aes.Create();
            aes.Key = Encoding.UTF8.GetBytes(AesKey);
            aes.Mode = CipherMode.ECB;
            aes.Padding = PaddingMode.PKCS7;
            byte[] plain = Encoding.UTF8.GetBytes(text);
            return Convert.ToBase64String(aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length));
        }

        public void Dispose() => listener.Close();
    }

    static class Program
    {
        static void Main(string[] args)
        {
            int port = 0;
            int at = Array.IndexOf(args, "--port");
            if (at >= 0 && at + 1 < args.Length) port = int.Parse(args[at + 1]);
            using var server = GameServer.Start(port);
            Console.WriteLine("game server stand-in at " + server.BaseUrl + " (WebUtil.domain; ToolsHttp.Host " + server.ToolsHost + ")");
            Console.WriteLine("press Enter to stop");
            Console.ReadLine();
        }
    }
}
