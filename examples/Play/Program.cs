/*
 * Drives the game from standard input without a real player: it creates the GameMgr object, then
 * reads one command per line, echoes it, and turns it into simulated input, a focus change or a
 * text dump. Time moves only through Application.RunFrame. Most commands act and then run one
 * frame, wait runs several, and board, ui and find run their frame before printing so the output
 * shows the updated scene. End of input or quit ends the loop, and Application.Quit is called
 * either way.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using Qarth;
using SydaTia.Game;

namespace Play
{
    // Does Unity's part: makes the scene's root object, then runs frames as the commands on standard input ask.
    public static class Program
    {
        public static void Main()
        {
            // The game starts from this object's Awake, which registers the panels and opens the
            // logo panel.
            new GameObject("GameMgr").AddComponent<GameMgr>();
            string line;
            // ReadLine gives null at the end of input, which ends the loop without the extra frame
            // that quit runs.
            while ((line = Console.ReadLine()) != null)
            {
                // Splitting on spaces and tabs and dropping empty pieces turns "tap  10\t20" into
                // three arguments. A blank line gives none and is skipped without running a frame.
                string[] args = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (args.Length == 0)
                {
                    continue;
                }
                Console.WriteLine("> " + string.Join(" ", args));
                if (args[0] == "quit")
                {
                    Application.RunFrame();
                    break;
                }
                Run(args);
            }
            Application.Quit();
        }

        private static void Run(string[] args)
        {
            // Arguments needed, command name included: tap needs 3, wait, press, focus and find
            // need 2, and all others need 1. For example, "tap 100" has 2 of 3, so it is rejected.
            int need = args[0] == "tap" ? 3 : Array.IndexOf(new string[] { "wait", "press", "focus", "find" }, args[0]) >= 0 ? 2 : 1;
            if (args.Length < need)
            {
                Console.WriteLine("missing argument for " + args[0]);
                // A rejected command still runs one frame, like every other command line.
                Application.RunFrame();
                return;
            }
            switch (args[0])
            {
                case "wait":
                    // Seconds are turned into frames at 30 per second, and the loop runs one fewer
                    // because the frame at the end of Run adds the last one. "wait 0.5" gives 15,
                    // so 14 here plus 1 makes 15. Zero, negative or unparsable values give 1
                    // frame.
                    for (int i = Math.Max(1, (int)Math.Round(Num(args[1]) * 30)); i > 1; i--)
                    {
                        Application.RunFrame();
                    }
                    break;
                case "tap":
                    // Unparsable coordinates become 0, and the press is handled in the frame run
                    // at the end of Run.
                    Input.SimulateMouseDown(new Vector3(Num(args[1]), Num(args[2]), 0));
                    break;
                case "press":
                    Press(args[1]);
                    break;
                case "back":
                    Input.SimulateKeyDown(KeyCode.Escape);
                    break;
                case "focus":
                    // Any argument other than "0" gives focus, so "focus false" focuses too.
                    Application.SetFocus(args[1] != "0");
                    break;
                case "board":
                case "ui":
                case "find":
                    // The frame runs before printing, and the return skips the trailing frame, so
                    // these commands cost exactly one frame.
                    Application.RunFrame();
                    Show(args);
                    return;
                default:
                    Console.WriteLine("unknown command " + args[0]);
                    break;
            }
            Application.RunFrame();
        }

        private static float Num(string text)
        {
            // The invariant culture makes "1.5" parse the same under any locale. Failure gives 0.
            return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float value) ? value : 0;
        }

        private static void Press(string name)
        {
            // Buttons are tried before toggles. If several share the name, the first that
            // FindObjectsOfType returns is used.
            foreach (Button button in UnityEngine.Object.FindObjectsOfType<Button>())
            {
                if (button.gameObject.name == name)
                {
                    // Invoking onClick directly runs the listeners whether or not the button is
                    // interactable.
                    button.onClick.Invoke();
                    return;
                }
            }
            foreach (Toggle toggle in UnityEngine.Object.FindObjectsOfType<Toggle>())
            {
                if (toggle.gameObject.name == name)
                {
                    // A toggle is flipped through isOn rather than clicked.
                    toggle.isOn = !toggle.isOn;
                    return;
                }
            }
            Console.WriteLine("no button " + name);
        }

        private static void Show(string[] args)
        {
            if (args[0] == "board")
            {
                GameLevel level = GameplayMgr.S == null ? null : GameplayMgr.S.gameLevel;
                if (level == null || level.runtimeData == null)
                {
                    Console.WriteLine("no level");
                    return;
                }
                level.Dump();
            }
            else if (args[0] == "ui")
            {
                // Only active panels are found, and for each one every Text and Button under it is
                // listed.
                foreach (AbstractPanel panel in UnityEngine.Object.FindObjectsOfType<AbstractPanel>())
                {
                    Console.WriteLine("panel " + panel.GetType().Name);
                    foreach (Text text in panel.GetComponentsInChildren<Text>())
                    {
                        // A null text prints as empty, and newlines become spaces so each text
                        // stays on one line.
                        Console.WriteLine("  text " + (text.text ?? "").Replace('\n', ' '));
                    }
                    foreach (Button button in panel.GetComponentsInChildren<Button>())
                    {
                        Console.WriteLine("  button " + button.gameObject.name);
                    }
                }
            }
            else
            {
                bool found = false;
                // Every object with the name is printed, not just the first.
                foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
                {
                    if (t.gameObject.name == args[1])
                    {
                        Vector3 p = t.position;
                        // Each coordinate is the world position plus 360 or 640, rounded: an
                        // object at (-100.4, 20.6) prints 260,661.
                        Console.WriteLine("found " + args[1] + " at " + Mathf.RoundToInt(p.x + 360) + "," + Mathf.RoundToInt(p.y + 640));
                        found = true;
                    }
                }
                if (!found)
                {
                    Console.WriteLine("not found " + args[1]);
                }
            }
        }
    }
}
