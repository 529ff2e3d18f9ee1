// The host's part of the engine for the game's scripts: builds the scenes in code (what the scene
// files and the Inspector hold), runs frames on the stand-in's loop and passes typed commands on as
// a player's taps.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Printed whenever command returns false. N is parsed as a number and truncated to an int, S is in
/// seconds and V is a health bar value.
/// </summary>
public static class host
{
    const string usage = "usage: tap METHOD [N] | wait S | health V | kill NAME | touch NAME TAG";
    /// <summary>
    /// Lengths of the GameObject[] fields that fill creates, keyed by field name. An array field
    /// not listed here gets an empty array.
    /// </summary>
    static readonly Dictionary<string, int> sizes = new Dictionary<string, int> { { "locksimg", 30 }, { "levelsdata", 30 }, { "destructible", 30 }, { "weapons", 7 }, { "friendlyAnimal", 6 } };
    /// <summary>
    /// Names that make creates inactive; every other object it makes starts active. Array items are
    /// named with their index, so "weapons3" matches no entry here.
    /// </summary>
    static readonly string[] hidden = { "exitdialog", "settingpanalactive", "pausedialog", "gameoverdialog", "levlecompletedialog", "levleallgamecomplet", "timeoverdialog", "novideo", "firstlvl8", "secondlvl16", "previoulvlare", "backbtnis", "landslidingrocks" };

    public static void Main(string[] args)
    {
        // With no argument the game starts at the Main_Menu scene.
        start(args.Length > 0 ? args[0] : "Main_Menu");
        print();
        string line;
        // Reads until the input ends or until the game calls Application.Quit, which sets
        // Engine.quit.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            // The scene summary is printed after every command that could be read.
            if (command(line)) print();
            else Console.WriteLine(usage);
        }
    }

    /// <summary>
    /// Registers a builder for each scene name and loads one. Load runs the builder at once, and
    /// the single Frame after it runs Start on every active behaviour. Calling start again only
    /// overwrites the entries, so tests may call it repeatedly.
    /// </summary>
    public static void start(string scene)
    {
        Engine.scenes["Main_Menu"] = menu<levelsel>;
        Engine.scenes["level selection"] = menu<mainmenuscrpt>;
        Engine.scenes["Loading"] = menu<LoadingController>;
        Engine.scenes["edys 5"] = level;
        Engine.Load(scene);
        Engine.Frame();
    }

    /// <summary>
    /// Runs one input line and the frames it takes; false when the line can't be read.
    /// </summary>
    public static bool command(string line)
    {
        // Words are split on spaces with empty entries dropped, so extra spaces between words
        // change nothing.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float number = 0;
        // touch makes a throwaway object carrying the given tag and a Collider. It sends
        // OnTriggerStay with that collider to every behaviour on the named object, then destroys
        // the throwaway. A name that matches no object makes the line unreadable.
        if (w.Length == 3 && w[0] == "touch" && find(w[1]) != null)
        {
            GameObject other = new GameObject(w[2] + " collider") { tag = w[2] };
            find(w[1]).SendMessage("OnTriggerStay", other.AddComponent<Collider>());
            UnityEngine.Object.Destroy(other);
        }
        else if (w.Length == 2 && w[0] == "kill" && find(w[1]) != null) UnityEngine.Object.Destroy(find(w[1]));
        else if (w.Length == 2 && w[0] == "health" && find("HealthBar") != null && float.TryParse(w[1], out number)) find("HealthBar").GetComponent<Slider>().value = number;
        else if (w.Length == 2 && w[0] == "wait" && float.TryParse(w[1], out number))
        {
            // Runs round(S / 0.02) frames and no extra one: "wait 1" gives 50 frames and "wait
            // 0.1" gives 5. A negative S gives none. The loop stops early if the game quits.
            for (int i = 0; i < Math.Round(number / Engine.frameLength) && !Engine.quit; i++) Engine.Frame();
            return true;
        }
        else if (w.Length >= 2 && w.Length <= 3 && w[0] == "tap" && (w.Length == 2 || float.TryParse(w[2], out number)))
        {
            // The target is the first behaviour, in object creation order and including inactive
            // objects, whose own class declares a public instance method of that name. Inherited
            // methods don't count. Without N the argument is 0, and N is truncated, so "tap
            // selectlevel 2.7" passes 2.
            MonoBehaviour target = Engine.objects.SelectMany(o => o.GetComponents<MonoBehaviour>())
                .FirstOrDefault(b => b.GetType().GetMethod(w[1], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) != null);
            if (target == null) return false;
            // Engine.send passes the number only if the method takes parameters, and it prints any
            // exception instead of failing the command.
            Engine.send(target, w[1], (int)number);
        }
        else return false;
        // A scene loaded at the end of the frame is shown after its first frame.
        if (Engine.Frame()) Engine.Frame();
        return true;
    }

    /// <summary>
    /// Unlike GameObject.Find, this also matches inactive objects, which the commands need to reach
    /// hidden ones. With duplicate names the earliest made object wins.
    /// </summary>
    static GameObject find(string name)
    {
        return Engine.objects.FirstOrDefault(o => o.name == name);
    }

    static void print()
    {
        // shown lists objects active in the hierarchy, so an active child of a hidden parent is
        // left out. texts lists every Text, whether shown or not.
        Console.WriteLine("scene: " + Engine.scene);
        Console.WriteLine("shown: " + string.Join(" ", Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.name)));
        Console.WriteLine("texts: " + string.Join(" ", Engine.objects.Select(o => o.GetComponent<Text>()).Where(t => t != null).Select(t => t.gameObject.name + "=" + t.text)));
    }

    static void menu<T>() where T : MonoBehaviour
    {
        // Builds the scene's main behaviour with its fields filled. The find calls below look up
        // objects made by these fill calls, so their order matters.
        fill(new GameObject(typeof(T).Name).AddComponent<T>());
        fill(find("LevelSelectionObject").AddComponent<levelSelectionis>());
        find("btnsteering").AddComponent<Image>();
        // Buttons that no fill made are skipped.
        foreach (GameObject button in new[] { find("playbnis1"), find("soundbtnis") }.Where(b => b != null))
        {
            button.AddComponent<Image>();
            button.AddComponent<Button>();
        }
    }

    static void level()
    {
        // The controller is filled first because the steps below reach through its fields:
        // timemangerobj, collisiondetect, HealthBar, destructible, levelsdata, weapons, gun and
        // friendlyAnimal.
        gamecntroler game = fill(new GameObject("gamecontroller").AddComponent<gamecntroler>());
        fill(game.timemangerobj.AddComponent<timeManager>()).LevelTime = 0;
        game.collisiondetect.AddComponent<collisiondetectionscript>();
        // The health command sets this value later.
        game.HealthBar.value = 100;
        for (int i = 0; i < game.destructible.Length; i++)
        {
            // Each destructible group goes under the level of the same index and gets three
            // children, enemy{i}_0 to enemy{i}_2, so every level starts with 3 enemies. The loop
            // relies on levelsdata being at least as long as destructible; both have 30 items
            // here.
            game.destructible[i].transform.parent = game.levelsdata[i].transform;
            for (int k = 0; k < 3; k++) new GameObject("enemy" + i + "_" + k).transform.parent = game.destructible[i].transform;
        }
        foreach (GameObject weapon in game.weapons.Append(game.gun)) weapon.AddComponent<WeaponBehavior>();
        // Every level and friendly animal starts hidden, and so does every weapon except weapons0.
        // gun keeps the state make gave it.
        foreach (GameObject o in game.levelsdata.Concat(game.friendlyAnimal).Concat(game.weapons.Skip(1))) o.SetActive(false);
        fill(new GameObject("landsliding").AddComponent<landsliding>());
        fill(new GameObject("gameplaycontrl").AddComponent<gameplaycontrl>());
    }

    // Gives each GameObject, Text, Slider and Sprite field an object named after it, array items numbered.
    static T fill<T>(T component) where T : Component
    {
        // Only public instance fields declared on the component's own class are filled; other
        // field types keep their defaults. For example, weapons gets weapons0 to weapons6 from
        // sizes, and a Text field named timer gets an object named timer carrying a Text.
        foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
        {
            if (field.FieldType == typeof(GameObject)) field.SetValue(component, make(field.Name));
            else if (field.FieldType == typeof(GameObject[])) field.SetValue(component, Enumerable.Range(0, sizes.GetValueOrDefault(field.Name)).Select(i => make(field.Name + i)).ToArray());
            else if (field.FieldType == typeof(Sprite)) field.SetValue(component, new Sprite { name = field.Name });
            else if (field.FieldType == typeof(Text) || field.FieldType == typeof(Slider)) field.SetValue(component, make(field.Name).AddComponent(field.FieldType));
        }
        // Returned so that a builder can fill a component and keep it in one expression.
        return component;
    }

    static GameObject make(string name)
    {
        GameObject o = new GameObject(name);
        // Whether an object starts active depends only on its exact name.
        o.SetActive(!hidden.Contains(name));
        return o;
    }
}
