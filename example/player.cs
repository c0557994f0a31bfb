/*
 * Runs the game from standard input: each line is a command, and unknown ones are ignored. Begin
 * hands Build to the engine as its scene builder and loads the "load" scene. Build creates every
 * object a scene needs by name, registers each button's click in the shared buttons dictionary,
 * then calls Link so that scripts' public object fields point at those objects. Wait advances time
 * in fixed 0.02 s frames, Click runs a registered click, and Show prints every object and, when
 * the game scene is up, each public field of its state.
 */
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Does the Unity player's part: builds the load and game scenes in code, runs frames, and passes
/// typed clicks on to the buttons' scripts. Reads one command a line: wait S, click NAME, show.
/// </summary>
public static class player
{
    /// <summary>
    /// The order of stages decides the order in which objects are created and which stage is listed
    /// first in Show's output.
    /// </summary>
    public static string[] stages = { "Heat", "Tanks", "Kilns", "Fluid" };
    // Each button's onClick, by the button's name.
    public static Dictionary<string, Action> buttons = new Dictionary<string, Action>();

    public static void Main()
    {
        Begin();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // The split has a limit of 2, so everything after the first space, spaces included,
            // stays one argument.
            var words = line.Trim().Split(' ', 2);
            switch (words[0])
            {
                case "wait":
                    // Parsing with the invariant culture reads "0.5" the same way under any system
                    // locale.
                    Wait(double.Parse(words[1], CultureInfo.InvariantCulture));
                    break;
                case "click":
                    Click(words[1]);
                    break;
                case "show":
                    Show();
                    break;
            }
        }
    }

    // The program begins at the load scene.
    public static void Begin()
    {
        Engine.sceneBuilder = Build;
        Engine.LoadScene("load");
    }

    public static void Wait(double seconds)
    {
        // The frame count is the rounded quotient. Wait(1) runs 50 frames, and Wait(1.9) runs 95
        // frames even though 1.9 / 0.02 is not exact in double.
        for (int i = 0; i < Math.Round(seconds / 0.02); i++)
        {
            Engine.Frame(0.02f);
        }
    }

    public static void Click(string name)
    {
        if (buttons.TryGetValue(name, out var click))
        {
            click();
        }
        else
        {
            Console.WriteLine("no button named " + name);
        }
    }

    public static void Show()
    {
        foreach (var o in Engine.objects)
        {
            // Text is preferred over Image. An object with neither gives null, and TrimEnd then
            // removes the trailing space from its line.
            var shown = o.GetComponent<Text>()?.text ?? o.GetComponent<Image>()?.fillAmount.ToString(CultureInfo.InvariantCulture);
            Console.WriteLine($"{o.name} {(o.activeSelf ? "on" : "off")} y={o.transform.position.y.ToString(CultureInfo.InvariantCulture)} {shown}".TrimEnd());
        }
        // GameObject.Find only finds active objects, so in the load scene, or when the camera is
        // inactive, no fields are printed.
        var state = GameObject.Find("Main Camera")?.GetComponent<game>();
        foreach (var field in state == null ? new FieldInfo[0] : typeof(game).GetFields())
        {
            Console.WriteLine(field.Name + " = " + Convert.ToString(field.GetValue(state), CultureInfo.InvariantCulture));
        }
    }

    static void Build(string scene)
    {
        // The dictionary is cleared so that clicks bound to the previous scene's scripts can no
        // longer be reached.
        buttons.Clear();
        if (scene == "load")
        {
            new GameObject("load").AddComponent<load>();
            new GameObject("Bar").AddComponent<Image>();
        }
        if (scene == "game")
        {
            new GameObject("Main Camera").AddComponent<game>();
            foreach (var x in stages)
            {
                new GameObject(x.ToLower() + "Panel2").SetActive(false);
                new GameObject(x.ToLower() + "Panel3").SetActive(false);
            }
            // The headers start 100 apart, at y 400, 300, 200 and 100 in this order.
            float y = 400;
            foreach (var header in new[] { "tanksPanel1", "kilnsPanel1", "fluidPanel1", "workPanel" })
            {
                new GameObject(header).transform.position = new Vector3(0, y, 0);
                y -= 100;
            }
            foreach (var x in stages)
            {
                new GameObject("NotAvtoWork" + x + "Panel");
                new GameObject("AvtoWork" + x + "Panel").SetActive(false);
                new GameObject("TextStatusWork" + x + "On").SetActive(false);
                new GameObject("TextStatusWork" + x + "Off");
                new GameObject("TextWork" + x).AddComponent<Text>();
                new GameObject("TextProductWork" + x).AddComponent<Text>();
                foreach (var kind in new[] { "Time", "Max", "MaxWork", "EffectWork" })
                {
                    // For example, "ButtonTimeHeatUp" calls ButtonsUp.HeatUp, so all four upgrade
                    // buttons of a stage call the same method.
                    Button<ButtonsUp>("Button" + kind + x + "Up", x + "Up");
                }
                Button<Open>("Open" + x, "OpenClick");
                Button<Work>("ButtonStatusWork" + x, "WorkButtonClick");
                Button<Work>("ButtonAddWork" + x, "AddWorkClick");
                Button<Work>("ButtonRemoveWork" + x, "RemoveWorkClick");
            }
            Console.WriteLine("loaded game");
        }
        // Link runs only after every object of the scene exists, so any name can be resolved.
        Link();
    }

    // A button object carrying its script, whose onClick calls the named method, as Unity's saved
    // listener would.
    static void Button<T>(string name, string method) where T : Component, new()
    {
        var script = new GameObject(name).AddComponent<T>();
        // GetMethod here finds public methods only, and the method is invoked with no arguments.
        buttons[name] = () => typeof(T).GetMethod(method).Invoke(script, null);
    }

    // Sets every public object, Text and Image field to the object of the same name, as Unity's
    // saved references would.
    static void Link()
    {
        foreach (var component in Engine.objects.SelectMany(o => o.components))
        {
            foreach (var field in component.GetType().GetFields())
            {
                // Field names must match object names exactly. Unlike GameObject.Find, this search
                // also matches inactive objects and takes the first one of that name.
                var target = Engine.objects.Find(o => o.name == field.Name);
                if (target == null)
                {
                    continue;
                }
                if (field.FieldType == typeof(GameObject))
                {
                    field.SetValue(component, target);
                }
                else if (typeof(Component).IsAssignableFrom(field.FieldType))
                {
                    // The field gets the target's first component of a matching type, or null if
                    // it has none. Fields of any other type are left as they are.
                    field.SetValue(component, target.components.Find(field.FieldType.IsInstanceOfType));
                }
            }
        }
    }
}
