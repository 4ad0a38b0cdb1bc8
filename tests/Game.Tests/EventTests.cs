using System;
using System.Linq;
using System.Reflection;
using Xunit;
using Xunit.Abstractions;

namespace Game.Tests
{
    public class EventTests
    {
        readonly ITestOutputHelper log;
        public EventTests(ITestOutputHelper log) { this.log = log; }

        static string Tap(GameSession game, string hub, string method)
        {
            object center = game.Get(hub, "Instance");
            center.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance).Invoke(center, new object[center.GetType().GetMethod(method).GetParameters().Length]);
            return game.Do("wait 0");
        }

        /// <summary>Before the login: every level's draw picks the row of this type (the others weigh 0).</summary>
        static void Deal(GameSession game, string type)
        {
            var home = Newtonsoft.Json.Linq.JObject.Parse(game.Server.Reply("index/index", ""));
            foreach (var level in home["data"]["explore_data"]["list"])
                foreach (var row in level["list"])
                    row["lv"] = (string)row["type"] == type ? 1 : 0;
            game.Server.Overrides["index/index"] = home.ToString();
        }

        [Fact]
        public void Scratch()
        {
            using var game = new GameSession();
            Deal(game, System.IO.File.ReadAllText("/tmp/jev/type.txt").Trim());
            game.LoginAsGuest();
            game.Do("click UiOnLineBack/BtnGet");
            log.WriteLine(Tap(game, "QFramework.UiCenter", "ShowExlporeView"));
            foreach (var line in System.IO.File.ReadAllLines("/tmp/jev/script.txt"))
            {
                log.WriteLine("> " + line);
                log.WriteLine(game.Do(line));
            }
        }
    }
}
