// What the tests share: a new start of the program, with the game's shared state and the
// settings file their own, and a player's clicks on buttons found by their texture's name.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    public static readonly string prefs = Path.Combine(Path.GetTempPath(), "game-tests-prefs.txt");
    public static StringWriter output;

    // A new start, as after the program was closed: DataManager's state goes with the process.
    public static void Start(bool keepPrefs = false)
    {
        typeof(DataManager).GetField("_INSTANCE", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        PlayerPrefs.file = prefs;
        if (!keepPrefs)
            File.Delete(prefs);
        output = new StringWriter();
        Console.SetOut(output);
        Example.Start();
    }

    public static void Run(string line) { Example.Run(line); }

    // A click on the button's middle, and a frame after it, so that a level it loads is drawn.
    public static void Click(string texture)
    {
        Drawn button = Host.drawn.First(d => d.button && d.text == texture);
        Run(string.Format(CultureInfo.InvariantCulture, "click {0} {1}", button.rect.x + button.rect.width / 2, button.rect.y + button.rect.height / 2));
        Run("wait 1");
    }

    public static bool Shows(string text) { return Host.drawn.Any(d => d.text == text); }

    public static T Find<T>() where T : UnityEngine.Object { return (T)UnityEngine.Object.FindObjectOfType(typeof(T)); }

    public static DataManager Data { get { return DataManager.getInstance(); } }

    // From the intro to a match: "2 Players", or a difficulty's button.
    public static void Match(string button)
    {
        Start();
        Click("Menu_Play");
        if (button != "Menu_Player2")
            Click("Menu_Player1");
        Click(button);
    }

    // The ball put past a side's edge, away from the paddle, for the next frame.
    public static void Miss(bool playerOne)
    {
        Find<BallMovement>().transform.position = new Vector3(playerOne ? -14.5f : 14.5f, 6, 10);
        Run("wait 1");
    }

    // A power-up of the spawner's own, put onto a paddle after its Start.
    public static void Take(string upgrade, string paddle)
    {
        Transform prefab = upgrades.First(u => u.name == upgrade);
        Transform taken = (Transform)UnityEngine.Object.Instantiate(prefab, Vector3.zero, Quaternion.identity);
        Run("wait 1");
        taken.position = GameObject(paddle).transform.position + new Vector3(0, 0, 2);
        Run("wait 1");
    }

    public static GameObject GameObject(string name) { return Host.objects.First(o => o.name == name); }

    static Transform[] upgrades;

    // No new power-ups, so that none comes by chance; Take still has the spawner's.
    public static void NoSpawns()
    {
        upgrades = Find<UpgradeSpawner>().upgradeArray;
        UnityEngine.Object.Destroy(Find<UpgradeSpawner>().gameObject);
        Run("wait 1");
    }
}
