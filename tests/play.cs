using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the program does, with fresh PlayerPrefs, and reads the scene's objects.
/// </summary>
public abstract class play
{
    protected static void begin(string scene = "Main_Menu", int reached = 0)
    {
        PlayerPrefs.DeleteAll();
        if (reached > 0) PlayerPrefs.SetInt("Level", reached);
        Time.timeScale = 1;
        AudioListener.pause = false;
        Engine.quit = false;
        host.start(scene);
    }

    // From the menu into level n, up to its intro dialog.
    protected static void level(int n, int reached = 0)
    {
        begin(reached: reached > 0 ? reached : n);
        run("wait 4", "tap btnplay", "tap selectlevel " + n, "wait 0.1");
    }

    protected static void run(params string[] lines)
    {
        foreach (string line in lines) Assert.True(host.command(line), line);
    }

    protected static GameObject find(string name) { return Engine.objects.First(o => o.name == name); }
    protected static bool shown(string name) { return find(name).activeInHierarchy; }
    protected static string text(string name) { return find(name).GetComponent<Text>().text; }
    protected static T component<T>() where T : class { return Engine.objects.Select(o => o.GetComponent<T>()).First(c => c != null); }
}
