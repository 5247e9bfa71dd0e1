/*
 * Runs the street scene from text commands. Main builds one StreetScene and reads standard input
 * until it ends. It hands each line's words to Run and prints State after every line, whether or
 * not the command could be read. Run turns a command word into a change of static or scene state,
 * or into a message to the scene's scripts. State reads the scene, PlayerPrefs, the active scene
 * name and GameController's static flag back into one line of key=value pairs. The same scene
 * lives for the whole input, so each command builds on the ones before it.
 */
namespace Example
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Assets.Script;
    using Assets.Script.Home;
    using Assets.Script.Street;
    using UnityEngine;
    using UnityEngine.SceneManagement;
    using UnityEngine.UI;

    /// <summary>
    /// Does the engine's part for the street scene: reads one event a line from standard input,
    /// delivers it to the scripts and prints the scene's state after it.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// The categories in shop order, as Save names their keys.
        /// </summary>
        private static readonly string[] Categories = { "PC", "Books", "Sports", "Furniture" };

        private static void Main()
        {
            StreetScene scene = new StreetScene();
            string line;
            // ReadLine returns null only when the input ends, which stops the loop. An empty or
            // all-space line splits into no words, so words[0] in Run throws
            // IndexOutOfRangeException and is reported as unreadable.
            while ((line = Console.ReadLine()) != null)
            {
                try
                {
                    // Only three exceptions are caught: a missing word (IndexOutOfRangeException),
                    // a non-number or unknown command (FormatException) and an unknown trigger or
                    // collider name (KeyNotFoundException). Any other exception ends the program.
                    Run(scene, line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
                }
                catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is KeyNotFoundException)
                {
                    Console.WriteLine("cannot read: " + line);
                }

                // Every input line yields one state line, preceded by the cannot-read line when it
                // was rejected.
                Console.WriteLine(State(scene));
            }
        }

        private static void Run(StreetScene scene, string[] words)
        {
            switch (words[0])
            {
                case "hour":
                    TimeController._hours = int.Parse(words[1]);
                    break;
                case "money":
                    scene.GameController.money = int.Parse(words[1]);
                    break;
                case "own":
                    // The shop number runs 1 to 4 and the item index 0 to 2; anything else indexes
                    // past an array and is reported as unreadable. Only the in-memory flag
                    // changes; no PlayerPrefs key is written.
                    scene.Items(int.Parse(words[1]))[int.Parse(words[2])].Item = true;
                    break;
                case "start":
                    scene.Start();
                    break;
                case "move":
                    // Coordinates are parsed in the invariant culture, so "2.5" reads the same on
                    // every system.
                    scene.Move(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
                    break;
                case "enter":
                case "exit":
                    // The two lookups turn the words into objects, and an unknown name throws
                    // KeyNotFoundException. For example, "enter shop Attack" sends
                    // OnTriggerEnter2D to the shop door with the Attack object's collider.
                    GameObject trigger = new Dictionary<string, GameObject> { ["shop"] = scene.ShopDoor, ["warp"] = scene.Warp }[words[1]];
                    GameObject other = new Dictionary<string, GameObject> { ["Player"] = scene.Player, ["Attack"] = scene.Attack }[words[2]];
                    scene.Trigger(words[0] == "enter" ? "OnTriggerEnter2D" : "OnTriggerExit2D", trigger, other);
                    break;
                case "open":
                    int panel = int.Parse(words[1]);
                    // SendMessage does nothing when no component has the named method, so a number
                    // outside 1 to 4 would pass silently; throwing here reports it as unreadable
                    // instead.
                    if (panel < 1 || panel > 4)
                    {
                        throw new FormatException();
                    }

                    scene.ShopPanel.SendMessage("OpenPanel" + panel);
                    break;
                case "close":
                    scene.Shop.CloseShop();
                    break;
                case "up":
                    scene.Shop.Up();
                    break;
                case "down":
                    scene.Shop.Down();
                    break;
                case "buy":
                    // The shop number is 1-based and the item index 0-based, so "buy 2 0" presses
                    // the first entry of the second panel, the one costing 100.
                    scene.Entries[int.Parse(words[1]) - 1][int.Parse(words[2])].GetComponent<BuyItem>().BuyButton();
                    break;
                default:
                    throw new FormatException();
            }
        }

        private static string State(StreetScene scene)
        {
            // Money shows as "-" until it has been saved once. Then each item key holding 1 adds
            // "/shop.index", so money 0 with Books0 owned prints "0/2.0".
            string saved = PlayerPrefs.HasKey("Money") ? PlayerPrefs.GetInt("Money").ToString() : "-";
            for (int s = 1; s <= 4; s++)
            {
                for (int i = 0; i < StreetScene.ItemsPerShop; i++)
                {
                    // Categories[s - 1] pairs shop number s with its key prefix, so Categories
                    // must keep the same order as StreetScene.Items numbers the shops.
                    saved += PlayerPrefs.GetInt(Categories[s - 1] + i) == 1 ? "/" + s + "." + i : string.Empty;
                }
            }

            // This finds the first panel whose own flag is on, without regard to ShopPanel. Only
            // panel 1 starts active, so a fresh scene prints panel=1 while shop=off.
            int shown = Array.FindIndex(scene.Panels, panel => panel.activeSelf);
            // Hidden entries print as "-" and the others as their Text, which is null and so
            // prints empty until something sets it.
            string panelState = shown < 0 ? "panel=- top=- items=-" : $"panel={shown + 1} top={scene.Panels[shown].GetComponent<GridLayoutGroup>().padding.top} items="
                + string.Join(",", scene.Entries[shown].Select(entry => entry.activeSelf ? entry.GetComponent<Text>().text : "-"));
            // The scene name is null before any scene is loaded and prints as "-".
            return $"money={scene.GameController.money} saved={saved} night={OnOff(scene.Night)} working={scene.StreetController.IsWorking} "
                + $"sign={OnOff(scene.Sign)} closed={OnOff(scene.ClosedSign)} shop={OnOff(scene.ShopPanel)} {panelState} "
                + $"bg={scene.Background.uvRect.x.ToString(CultureInfo.InvariantCulture)} warp={OnOff(scene.WarpSign)} "
                + $"scene={SceneManager.GetActiveScene().name ?? "-"} resp={GameController.RespHomeOrStreet}";
        }

        private static string OnOff(GameObject gameObject)
        {
            // Only the object's own flag is read; its parents are not consulted.
            return gameObject.activeSelf ? "on" : "off";
        }
    }
}
