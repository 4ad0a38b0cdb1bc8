using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;
using Xunit.Abstractions;

namespace Game.Tests
{
    public class AdTests
    {
        readonly ITestOutputHelper log;
        public AdTests(ITestOutputHelper log) { this.log = log; }

        /// <summary>Changes the server's reply of a route before the game asks for it.</summary>
        static void Answer(GameSession game, string route, Action<JObject> change)
        {
            var reply = JObject.Parse(game.Server.Reply(route, ""));
            change(reply);
            game.Server.Overrides[route] = reply.ToString();
        }

        [Fact]
        public void Scratch()
        {
            using var game = new GameSession();
            Answer(game, "index/index", r => r["data"]["street"]["prosperity"] = 150);
            game.LoginAsGuest();
            foreach (var line in File.ReadAllLines("/tmp/jads/script.txt"))
            {
                log.WriteLine("> " + line);
                log.WriteLine(game.Do(line));
            }
        }
    }
}
