// Stand-in for the Unity player: points the game at the server stand-in, adds the game's launcher to a new
// GameObject, runs frames, prints the open panels and takes typed commands (click, type, toggle, wait, show, quit).
using System;
using System.IO;
using System.Linq;
using System.Text;
using GameServerStandIn;
using QFramework;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

namespace PlayerStandIn
{
    public sealed class Player : IDisposable
    {
        public GameServer Server { get; private set; }

        /// <summary>Starts the server stand-in (unless serverUrl names one) and the game, and runs until it is idle.</summary>
        public static Player Boot(string dataDir, string serverUrl = null)
        {
            var player = new Player();
            string domain = serverUrl;
            if (domain == null)
            {
                player.Server = GameServer.Start();
                domain = player.Server.BaseUrl;
            }
            if (!domain.EndsWith("/")) domain += "/";
            WebUtil.domain = domain;
            WebUtil.host = domain + "api/";
            ToolsHttp.Host = domain + "enc/api/";
            Directory.CreateDirectory(dataDir);
            Application.persistentDataPath = dataDir;
            EngineLoop.InstallContext();
            new GameObject("GameLauncher").AddComponent<GameLauncher>();
            player.RunUntilIdle();
            return player;
        }

        /// <summary>Runs frames until no request is in flight (at least 90 frames of 1/60 s, at most 30 s).</summary>
        public void RunUntilIdle()
        {
            int idleFrames = 0;
            for (int frame = 0; frame < 1800 && idleFrames < 90; frame++)
            {
                // Each frame moves game time on by a fixed 1/60 s without waiting for the clock,
                // unlike a Unity player, whose frame times follow real time; the loop only sleeps,
                // for 2 ms, while a request is in flight.
                EngineLoop.Frame(1f / 60f);
                idleFrames = UnityWebRequest.InFlight == 0 ? idleFrames + 1 : 0;
                if (UnityWebRequest.InFlight > 0) System.Threading.Thread.Sleep(2);
            }
        }

        public GameObject Find(string path)
        {
            string[] parts = path.Split('/');
            var panel = UIKit.OpenPanels.LastOrDefault(p => p != null && p.gameObject.activeSelf && p.name == parts[0]);
            if (panel == null) return null;
            if (parts.Length == 1) return panel.gameObject;
            var found = Resolve(panel.transform, parts, 1);
            return found == null ? null : found.gameObject;
        }

        // Several children may share a name (one list per tab): the path resolves to the match that is shown.
        static Transform Resolve(Transform node, string[] parts, int at)
        {
            if (at == parts.Length) return node;
            Transform hidden = null;
            for (int i = 0; i < node.childCount; i++)
            {
                var child = node.GetChild(i);
                if (child.name != parts[at]) continue;
                var found = Resolve(child, parts, at + 1);
                if (found != null && found.gameObject.activeInHierarchy) return found;
                hidden ??= found;
            }
            return hidden;
        }

        /// <summary>Runs one command line; returns false on quit.</summary>
        public bool Command(string line, TextWriter output)
        {
            string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return true;
            string verb = words[0];
            if (verb == "quit") return false;
            if (verb == "show") { output.Write(Show()); return true; }
            if (verb == "wait" && words.Length > 1)
            {
                EngineLoop.Run(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture));
                RunUntilIdle();
                output.Write(Show());
                return true;
            }
            var target = words.Length > 1 ? Find(words[1]) : null;
            if (target == null) { output.WriteLine("no such object: " + (words.Length > 1 ? words[1] : "")); return true; }
            string error = Blocker(Find(words[1].Split('/')[0]), target) ?? verb switch
            {
                "click" => Click(target),
                "type" => Type(target, words.Length > 2 ? words[2] : ""),
                "toggle" => Toggle(target),
                _ => "unknown command: " + verb,
            };
            if (error != null) output.WriteLine(error);
            RunUntilIdle();
            output.Write(Show());
            return true;
        }

        // As Unity's raycast: a panel drawn above the target's panel whose prefab covers the screen (a modal backdrop) takes the click.
        static string Blocker(GameObject panel, GameObject target)
        {
            // Only a panel whose prefab covers the screen blocks here, and the click point is
            // never checked; in Unity's GraphicRaycaster, any raycast-target graphic drawn over
            // the pointer takes the click, however small.
            bool above = false;
            foreach (Transform layer in UIRoot.Instance.transform)
                foreach (Transform other in layer)
                {
                    if (other == panel.transform) above = true;
                    else if (above && other.gameObject.activeSelf && PrefabStandIn.CoversScreen(other.name))
                        return "blocked by " + other.name + ": " + target.name;
                }
            return null;
        }

        static string Click(GameObject target)
        {
            var button = target.GetComponent<Button>();
            if (button == null) return "not a button: " + target.name;
            if (!button.interactable || !target.activeInHierarchy) return "not clickable: " + target.name;
            // The listeners run directly, without the pointer-down, pointer-up and transition
            // events that a real press sends through the EventSystem to other handlers on the
            // object.
            button.onClick.Invoke();
            return null;
        }

        static string Type(GameObject target, string text)
        {
            var input = target.GetComponent<InputField>();
            if (input == null) return "not an input: " + target.name;
            // The whole text is set in one step before onEndEdit; typing on a keyboard in Unity
            // changes the text once per character, and there is no focus or caret here.
            input.text = text;
            input.onEndEdit.Invoke(text);
            return null;
        }

        static string Toggle(GameObject target)
        {
            var toggle = target.GetComponent<Toggle>();
            if (toggle == null) return "not a toggle: " + target.name;
            if (!toggle.interactable || !target.activeInHierarchy) return "not clickable: " + target.name;
            toggle.isOn = !toggle.isOn;
            return null;
        }

        /// <summary>Every open panel with its visible texts, buttons, toggles, inputs and list rows.</summary>
        public string Show()
        {
            var sb = new StringBuilder();
            foreach (var panel in UIKit.OpenPanels.Where(p => p != null && p.gameObject.activeSelf))
            {
                sb.AppendLine("== " + panel.name);
                Describe(panel.transform, "", sb);
            }
            return sb.ToString();
        }

        static void Describe(Transform node, string path, StringBuilder sb)
        {
            for (int i = 0; i < node.childCount; i++)
            {
                var child = node.GetChild(i);
                if (!child.gameObject.activeSelf) continue;
                string p = path + child.name;
                var text = child.GetComponent<Text>();
                var tmp = child.GetComponent<TMPro.TMP_Text>();
                var button = child.GetComponent<Button>();
                var toggle = child.GetComponent<Toggle>();
                var input = child.GetComponent<InputField>();
                if (button != null) sb.AppendLine("  [" + p + "]" + (button.interactable ? "" : " (disabled)"));
                else if (toggle != null) sb.AppendLine("  <" + p + "> " + (toggle.isOn ? "on" : "off") + (toggle.interactable ? "" : " (disabled)"));
                else if (input != null) sb.AppendLine("  " + p + " = \"" + input.text + "\"");
                else if (text != null && !string.IsNullOrEmpty(text.text)) sb.AppendLine("  " + p + ": " + text.text);
                else if (tmp != null && !string.IsNullOrEmpty(tmp.text)) sb.AppendLine("  " + p + ": " + tmp.text);
                Describe(child, p + "/", sb);
            }
        }

        public void Dispose()
        {
            UIKit.CloseAllPanel();
            EngineLoop.Reset();
            Server?.Dispose();
        }

        static void Main(string[] args)
        {
            Console.OutputEncoding = Encoding.UTF8;
            int at = Array.IndexOf(args, "--server");
            string server = at >= 0 && at + 1 < args.Length ? args[at + 1] : null;
            at = Array.IndexOf(args, "--data");
            string data = at >= 0 && at + 1 < args.Length ? args[at + 1] : Path.Combine(Directory.GetCurrentDirectory(), ".player-data");
            using var player = Boot(Path.GetFullPath(data), server);
            Console.Write(player.Show());
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                Console.WriteLine("> " + line);
                if (!player.Command(line, Console.Out)) break;
            }
        }
    }
}
