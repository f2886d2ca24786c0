// The start: does the Unity player's part for the game's scripts on the engine stand-in. It fills
// the plugin settings, keeps the prefs in PlayerPrefs.txt, registers the scenes, loads the first
// one and reads the player's taps and keys as typed commands, one a line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using VoxelBusters.NativePlugins;

public static class Program
{
    const string Help = "commands: wait SECONDS, press NAME, key NAME, show, quit";

    public static int Main(string[] args)
    {
        Setup("PlayerPrefs.txt");
        if (!UnityPlayer.LoadLevel(args.Length > 0 ? args[0] : "0"))
        {
            UnityPlayer.FlushLog();
            return 1;
        }
        UnityPlayer.FlushLog();
        Console.WriteLine(Help);
        string line;
        while ((line = Console.ReadLine()) != null && Execute(line)) { }
        return 0;
    }

    /// <summary>The settings the build carries, the prefs file (none: kept in memory) and the scenes.</summary>
    public static void Setup(string prefsFile)
    {
        Application.productName = "Zombie Commando";
        ConsoliAds ads = ConsoliAds.Instance;
        ads.productName = Application.productName;
        ads.bundleVersion = "1.0";
        ads.supportEmail = "support@studio.example";
        ads.rateUsLink = "market://details?id=com.studioexample.zombiecommando";
        ads.moreFunLink = "market://search?q=pub:Studio%20Example";
        ads.adIDList.gpAdmobAppID = "admob-app-id";
        ads.adIDList.gpAdmobBannerAdUnitID = "admob-banner-unit-id";
        ads.adIDList.ttAdmobBannerAdUnitID = "admob-ios-banner-unit-id";
        NPSettings.Billing.Products = Scenes.ProductIds.Select(id => new BillingProduct { ProductIdentifier = id }).ToArray();
        PlayerPrefs.UseFile(prefsFile);
        Scenes.Register();
    }

    /// <summary>Runs one command; false once the game quits or the player types quit.</summary>
    public static bool Execute(string line)
    {
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string arg = words.Length > 1 ? words[1].Trim() : "";
        switch (words.Length == 0 ? "" : words[0])
        {
            case "":
                break;
            case "wait":
                if (float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds) && seconds >= 0)
                    UnityPlayer.Wait(seconds);
                else
                    Console.WriteLine("wait takes a number of seconds");
                break;
            case "press":
                Press(arg);
                break;
            case "key":
                if (Enum.TryParse(arg, true, out KeyCode key) && key != KeyCode.None)
                {
                    UnityPlayer.PressKey(key);
                    UnityPlayer.Frame();
                }
                else
                    Console.WriteLine("No key " + arg + "; keys: " + string.Join(", ", Enum.GetNames<KeyCode>().Skip(1)));
                break;
            case "show":
                Show();
                break;
            case "quit":
                return false;
            default:
                Console.WriteLine("Unknown command: " + line.Trim() + "; " + Help);
                break;
        }
        UnityPlayer.FlushLog();
        return !UnityPlayer.QuitRequested;
    }

    static bool Tappable(Button b) { return b.enabled && b.interactable; }

    // Taps the active button of that name, or the OnGUI button of that text, then runs a frame.
    // A scene just loaded starts first: in Unity a tap is handled after its frame's Starts.
    static void Press(string name)
    {
        UnityPlayer.RunStarts();
        Button[] buttons = UnityPlayer.Objects.Where(g => g.name == name && g.activeInHierarchy)
            .Select(g => g.GetComponent<Button>()).Where(b => b != null).ToArray();
        Button button = buttons.FirstOrDefault(Tappable);
        if (button != null)
            UnityPlayer.Run(button.onClick);
        else if (UnityPlayer.LastGui.Contains("button: " + name))
            UnityPlayer.PressGuiButton(name);
        else
        {
            Console.WriteLine(buttons.Length > 0 ? name + " can't be tapped" : "No button " + name + " on screen");
            return;
        }
        UnityPlayer.Frame();
    }

    static void Show()
    {
        UnityPlayer.RunStarts();
        foreach (GameObject g in UnityPlayer.Objects.Where(g => g.transform.parent == null && g.activeSelf).ToArray())
            Show(g.transform, "");
        foreach (string line in UnityPlayer.LastGui) Console.WriteLine("GUI " + line);
    }

    static void Show(Transform t, string indent)
    {
        string line = indent + t.name;
        Text text = t.GetComponent<Text>();
        if (text != null && text.enabled) line += " \"" + text.text + "\"";
        Image image = t.GetComponent<Image>();
        if (image != null) line += " fill " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture);
        Slider slider = t.GetComponent<Slider>();
        if (slider != null) line += " value " + slider.value.ToString(CultureInfo.InvariantCulture);
        Button button = t.GetComponent<Button>();
        if (button != null) line += Tappable(button) ? " [button]" : " [button, can't tap]";
        Console.WriteLine(line);
        for (int i = 0; i < t.childCount; i++)
            if (t.GetChild(i).gameObject.activeSelf) Show(t.GetChild(i), indent + "  ");
    }
}
