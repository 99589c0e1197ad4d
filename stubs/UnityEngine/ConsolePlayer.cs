// Stand-in for the Unity 4 player's window (the engine itself is not rebuilt): reads commands, one
// a line, and prints what happens - scene loads, sounds, URLs, prints, ad events and errors.
using System;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class ConsolePlayer
    {
        private const string Help =
            "load SCENE | frames N | key K | hold K | release K | click X Y | type TEXT | touch X Y | untouch\n" +
            "tilt X | platform NAME | send OBJECT METHOD | set OBJECT FIELD VALUE | gui | objects | prefs | help | quit\n" +
            "keys: Escape UpArrow DownArrow LeftArrow RightArrow B M; X Y are GUI coordinates on a 1280x720 screen";

        public static void Run(TextReader input)
        {
            string line;
            while ((line = input.ReadLine()) != null)
            {
                string[] words = line.Trim().Split(new[] { ' ' }, 4, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0 || words[0].StartsWith("#"))
                {
                    continue;
                }
                try
                {
                    if (!Execute(words, line.Trim()))
                    {
                        return;
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine("error: " + e.Message);
                }
            }
        }

        private static float Number(string text)
        {
            return float.Parse(text, CultureInfo.InvariantCulture);
        }

        private static KeyCode Key(string text)
        {
            return (KeyCode)Enum.Parse(typeof(KeyCode), text, true);
        }

        /// <summary>
        /// Unlike a player window, no time passes between commands: frames run only on a frames
        /// command, and input takes effect in the frames that follow it.
        /// </summary>
        private static bool Execute(string[] w, string line)
        {
            switch (w[0])
            {
                case "load": Engine.Load(w[1]); break;
                case "frames": Engine.Frames(int.Parse(w[1])); break;
                case "key": Engine.Key(Key(w[1])); break;
                case "hold": Engine.Hold(Key(w[1])); break;
                case "release": Engine.Release(Key(w[1])); break;
                case "click": Engine.Click(Number(w[1]), Number(w[2])); break;
                case "type": Engine.Type(line.Substring(4).Trim()); break;
                case "touch": Engine.Touch(Number(w[1]), Number(w[2])); break;
                case "untouch": Engine.Untouch(); break;
                case "tilt": Engine.Tilt(Number(w[1])); break;
                case "platform": Engine.Platform((RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), w[1], true)); break;
                case "send": Engine.Send(w[1], w[2]); break;
                case "set": Engine.Set(w[1], w[2], w[3]); break;
                case "gui": Print(Engine.Drawn); break;
                case "objects": Print(Engine.Objects()); break;
                case "prefs": Print(Engine.Prefs()); break;
                case "help": Console.WriteLine(Help); break;
                case "quit": return false;
                default: Console.WriteLine("unknown command " + w[0] + "; type help"); break;
            }
            return true;
        }

        private static void Print(System.Collections.IEnumerable lines)
        {
            foreach (object each in lines)
            {
                Console.WriteLine(each);
            }
        }
    }
}
