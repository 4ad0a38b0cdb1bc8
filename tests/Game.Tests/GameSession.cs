using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;
using System.Threading;
using GameServerStandIn;
using Newtonsoft.Json.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>
    /// Boots the game as the player stand-in does (server stand-in on a free loopback port, a temporary data
    /// folder), in an assembly load context of its own so that every session starts from fresh statics.
    /// </summary>
    public sealed class GameSession : IDisposable
    {
        sealed class Isolated : AssemblyLoadContext
        {
            readonly string dir;
            public Isolated(string dir) : base("game", isCollectible: true) { this.dir = dir; }
            protected override Assembly Load(AssemblyName name)
            {
                string path = Path.Combine(dir, name.Name + ".dll");
                if (name.Name.StartsWith("xunit") || name.Name == "Game.Tests" || name.Name == "GameServer" || !File.Exists(path)) return null;
                return LoadFromAssemblyPath(path);
            }
        }

        readonly Isolated context;
        readonly object player;
        readonly SynchronizationContext previous = SynchronizationContext.Current;
        public readonly GameServer Server;
        public readonly string DataDir;
        public string Screen { get; private set; }
        readonly bool ownsData, ownsServer;

        public GameSession(string dataDir = null, GameServer server = null)
        {
            ownsData = dataDir == null;
            ownsServer = server == null;
            DataDir = dataDir ?? NewDataDir();
            Server = server ?? GameServer.Start();
            context = new Isolated(AppContext.BaseDirectory);
            var playerType = Type("Player", "PlayerStandIn.Player");
            player = playerType.GetMethod("Boot").Invoke(null, new object[] { DataDir, Server.BaseUrl });
            Screen = (string)playerType.GetMethod("Show").Invoke(player, null);
        }

        public static string NewDataDir() => Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

        /// <summary>A type of the session's own copy of an assembly (Game, UnityStandIn, Player).</summary>
        public Type Type(string assembly, string fullName) =>
            context.LoadFromAssemblyName(new AssemblyName(assembly)).GetType(fullName, true);

        public Type GameType(string fullName) => Type("Game", fullName);

        /// <summary>Runs one player command (click PATH, type PATH TEXT, toggle PATH, wait S, show) and returns the screen.</summary>
        public string Do(string line)
        {
            var output = new StringWriter();
            player.GetType().GetMethod("Command").Invoke(player, new object[] { line, output });
            return Screen = output.ToString();
        }

        /// <summary>The lines of one open panel on the screen (the last one of that name), or "" when it is not open.</summary>
        public string Panel(string name) =>
            Screen.Replace("\r", "").Split("== ").LastOrDefault(p => p.StartsWith(name + "\n")) ?? "";

        /// <summary>Reads a chain of static then instance members, e.g. Get("DataMng", "mUserData", "Coin").</summary>
        public object Get(string typeName, params string[] members)
        {
            object value = null;
            Type type = GameType(typeName);
            foreach (var name in members)
            {
                var flags = BindingFlags.Public | BindingFlags.NonPublic | (value == null ? BindingFlags.Static | BindingFlags.FlattenHierarchy : BindingFlags.Instance);
                var member = type.GetMember(name, flags).First();
                value = member is FieldInfo f ? f.GetValue(value) : ((PropertyInfo)member).GetValue(value);
                type = value?.GetType();
            }
            return value;
        }

        /// <summary>Calls a static method of the game, e.g. Call("CLMath", "CompareVersion", "1.0.0", "1.0.1").</summary>
        public object Call(string typeName, string method, params object[] args) =>
            GameType(typeName).GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args);

        /// <summary>Agrees to the user agreement and logs in as a guest: the main screen is open afterwards.</summary>
        public string LoginAsGuest()
        {
            Do("click UiLogin/BtnTourist");
            Do("click UiUserAgree/BtnAgree");
            return Do("click UiLogin/BtnTourist");
        }

        /// <summary>Makes the server answer a route with a failing code and message.</summary>
        public void Fail(string route, int code = 0, string msg = "failed") =>
            Server.Overrides[route] = "{\"code\":" + code + ",\"msg\":\"" + msg + "\"}";

        /// <summary>Makes the server answer a route with its reply file changed.</summary>
        public void Change(string route, Action<JObject> change) => Change(Server, route, change);

        public static void Change(GameServer server, string route, Action<JObject> change)
        {
            var reply = JObject.Parse(server.Reply(route, ""));
            change(reply);
            server.Overrides[route] = reply.ToString();
        }

        public void Dispose()
        {
            try { player.GetType().GetMethod("Dispose").Invoke(player, null); }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
                if (ownsServer) Server.Dispose();
                context.Unload();
                if (ownsData) try { Directory.Delete(DataDir, true); } catch (IOException) { }
            }
        }
    }
}
