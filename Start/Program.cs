// The start: plays Unity's part for the game's scripts. It builds the first scene (MainMenu, or
// the scene named as the argument), runs the frame loop and reads typed taps, keys and contacts.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Boots once, then runs each standard-input line until ReadLine returns null at end of input,
    /// so a piped command file ends the program after its last line.
    /// </summary>
    public static void Main(string[] args)
    {
        // Only the first argument counts; with none, MainMenu loads.
        Game.Boot(args.Length > 0 ? args[0] : "MainMenu");
        string line;
        while ((line = Console.ReadLine()) != null)
            Game.Run(line);
    }
}

public static class Game
{
    public static void Boot(string scene)
    {
        Engine.Reload(typeof(Engine).Assembly, typeof(GameController).Assembly);
        Application.productName = "Car Combat Race";
        Application.bundleIdentifier = "com.example.carcombatrace";
        // The three cp SKUs match the Price_cp_1 to Price_cp_3 labels that Scenes.Store creates.
        foreach (var (sku, title, price) in new[] { ("cp_1", "10000 cash", "$0.99"), ("cp_2", "25000 cash", "$1.99"), ("cp_3", "100000 cash", "$4.99"),
            ("remove_ads", "Remove ads", "$2.99"), ("car1", "Car 1", "$0.99"), ("car2", "Car 2", "$1.99"), ("car3", "Car 3", "$2.99") })
            AndroidInAppPurchaseManager.Client.Inventory.Products.Add(new GoogleProductTemplate { SKU = sku, Title = title, LocalizedPrice = price });
        Scenes.Register();
        // Scenes must be registered before Load resolves the name.
        Engine.Load(scene);
        Engine.Frame();
    }

    /// <summary>Runs one typed line: a tap, a key, a wait, a contact or show.</summary>
    public static void Run(string line)
    {
        // Empty entries are dropped, so runs of spaces separate words and a blank line does
        // nothing.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        switch (words[0])
        {
            case "show":
                Engine.Show();
                return;
            case "wait":
                Frames(Seconds(words, 1));
                return;
            // The key name is matched ignoring case; an unknown or missing key fails the guard and
            // falls through to the OBJECT METHOD path, where key alone prints usage.
            case "key" when Enum.TryParse(words.ElementAtOrDefault(1), true, out KeyCode key):
                Engine.Press(key);
                // The key is held for round(seconds / frameTime) frames and at least one: key
                // Space alone gives exactly one frame.
                Frames(Math.Max(Seconds(words, 2), Engine.frameTime));
                Engine.Release(key);
                // This frame after Release lets polling scripts, such as UIController's Space
                // check, see the key go up.
                Engine.Frame();
                return;
            case "hit":
            case "enter":
            case "exit":
                GameObject obj = Engine.Find(words.ElementAtOrDefault(1) ?? ""), other = Engine.Find(words.ElementAtOrDefault(2) ?? "", false);
                if (obj == null || other == null)
                {
                    Console.WriteLine("Usage: " + words[0] + " OBJECT OTHER, with OBJECT an active object and OTHER an object of the scene");
                    return;
                }
                // hit sends OnCollisionEnter, enter sends OnTriggerEnter and exit sends
                // OnTriggerExit to OBJECT, with OTHER as the contact.
                Engine.Frame(() => Engine.Contact(obj, words[0] == "hit" ? "OnCollisionEnter" : words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", other));
                return;
        }
        if (words.Length < 2)
        {
            Console.WriteLine("Usage: OBJECT METHOD [ARG...] | key KEY [SECONDS] | wait SECONDS | hit|enter|exit OBJECT OTHER | show");
            return;
        }
        // A button wired to GameObject.SetActive reaches inactive objects too.
        bool setActive = words[1] == "SetActive";
        GameObject target = Engine.Find(words[0], !setActive);
        if (target == null)
        {
            Console.WriteLine("No active object named " + words[0]);
            return;
        }
        // Everything after METHOD is rejoined and parsed once; the result is used by SetActive and
        // by a single-argument SendMessage, while two or more ARGs take the CallMethod branch
        // instead.
        object argument = words.Length > 2 ? Argument(string.Join(" ", words.Skip(2))) : null;
        Engine.Frame(() =>
        {
            // Only a parsed true shows the object: Panel SetActive 1 parses to int 1 and hides it,
            // as does a missing argument.
            if (setActive) target.SetActive(argument is bool on && on);
            // Several ARGs call the public method that takes that many, as a script would.
            else if (words.Length > 3)
            {
                if (!Engine.CallMethod(target, words[1], words.Skip(2).ToArray()))
                    Debug.LogError("No public " + words[1] + " with " + (words.Length - 2) + " parameters on " + words[0]);
            }
            else target.SendMessage(words[1], argument);
        });
    }

    /// <summary>
    /// int is tried before float, so 3 stays an int, 3.5 and 1e3 become floats, true or False
    /// become bools, and anything else stays text.
    /// </summary>
    static object Argument(string text)
    {
        if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i)) return i;
        if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) return f;
        if (bool.TryParse(text, out bool b)) return b;
        return text;
    }

    static double Seconds(string[] words, int index) =>
        double.TryParse(words.ElementAtOrDefault(index), NumberStyles.Float, CultureInfo.InvariantCulture, out double s) ? s : 0;

    /// <summary>Runs the frames of that many seconds of real time.</summary>
    public static void Frames(double seconds)
    {
        // Math.Round rounds halves to even, so a wait of 2.5 frame times runs 2 frames; zero or
        // negative time runs none.
        for (int i = 0; i < (int)Math.Round(seconds / Engine.frameTime); i++)
            Engine.Frame();
    }
}
