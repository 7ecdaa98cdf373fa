// The start: plays the Unity player's part for the game's scripts and no more. It builds the scenes
// they load (Unity's scene files are not part of the project), wires their fields as Unity's inspector
// would, runs the frames and takes a player's commands, one a line, from standard input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

public static class Host
{
    /// <summary>
    /// One clip per field name, made on first need and kept across scene loads, so same-named
    /// fields in any scripts share it.
    /// </summary>
    static readonly Dictionary<string, AudioClip> clips = new Dictionary<string, AudioClip>();

    public static void Main()
    {
        Start();
        // Stops at the end of input or once a command leaves the game quit.
        for (string line; (line = Console.ReadLine()) != null && Run(line);) { }
    }

    public static void Start()
    {
        // Set before the first frame: LoadScene only records the name, and the frame builds that
        // scene at its end.
        Engine.BuildScene = Build;
        SceneManager.LoadScene("Main Screen");
        // Nothing exists yet, so this frame only builds the menu and runs its Awake and Start;
        // Update first runs with the first command that runs a frame.
        Engine.Frame(0f);
    }

    // Runs one command; false once the game has quit.
    public static bool Run(string line)
    {
        // words[1] is the object name, or the number for wait and drop; click also takes a third
        // word, the method name.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = words.FirstOrDefault();
        string name = words.Skip(1).FirstOrDefault();
        // Only an active object can be a target; the tests below report an unknown command, an
        // empty line included, before a missing target.
        GameObject target = name == null ? null : GameObject.Find(name);
        // wait runs Math.Round(seconds / 0.02) frames of 0.02 s and stops if the game quits: wait
        // 1 runs 50, wait 0.01 runs none; at Time.timeScale 0 the frames run but game time stands
        // still.
        if (command == "wait" && float.TryParse(name, out float seconds))
            for (int frame = 0; frame < Math.Round(seconds / 0.02) && !Engine.quit; frame++) Engine.Frame(0.02f);
        else if (command == "show" && words.Length <= 2) Show(name);
        else if (command == "drop" && int.TryParse(name, out int count)) Drop(count);
        else if (command != "click" && command != "point" && command != "leave") Console.WriteLine("unknown command: " + line);
        else if (target == null) Console.WriteLine("no active object " + name);
        else if (command == "click") Click(target, words.Skip(2).FirstOrDefault());
        else if (command == "point" && target.GetComponent<IPointerEnterHandler>() != null)
            Act(() => target.GetComponent<IPointerEnterHandler>().OnPointerEnter(new PointerEventData()));
        else if (command == "leave" && target.GetComponent<IPointerExitHandler>() != null)
            Act(() => target.GetComponent<IPointerExitHandler>().OnPointerExit(new PointerEventData()));
        else Console.WriteLine(name + " does not take the pointer");
        return !Engine.quit;
    }

    // A player's action happens within a frame; a scene it loads is there by the next command.
    static void Act(Action action)
    {
        action();
        Engine.Frame(0.02f);
    }

    static void Click(GameObject target, string method)
    {
        // Takes the first script with a public parameterless method of that name, static or
        // instance; DoNotWrapExceptions lets the method's exception surface unwrapped.
        MonoBehaviour script = target.GetComponents<MonoBehaviour>().FirstOrDefault(s => s.GetType().GetMethod(method ?? "", Type.EmptyTypes) != null);
        if (script == null) Console.WriteLine("no method " + method + " on " + target.name);
        else Act(() => script.GetType().GetMethod(method, Type.EmptyTypes).Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null));
    }

    // Enemies die next to the player: copies of the xp template appear 1 m from it.
    static void Drop(int count)
    {
        // The player must be active; the template is found even while hidden, and its copies,
        // named xp(Clone), never match it.
        GameObject player = GameObject.Find("player"), xp = Engine.objects.Find(o => o.name == "xp");
        if (player == null || xp == null) Console.WriteLine("no player and xp in this scene");
        else Act(() =>
        {
            Vector3 position = player.transform.position;
            position.x += 1;
            // Copies inherit the template's hidden state, so each one is shown; a count of 0 or
            // less makes none.
            for (int i = 0; i < count; i++) Object.Instantiate(xp, position, Quaternion.identity).SetActive(true);
        });
    }

    static void Show(string name)
    {
        if (name == null)
        {
            // Every shown object, counted by name, as "xp(Clone) x3".
            foreach (var group in Engine.objects.Where(o => o.activeSelf).GroupBy(o => o.name)) Console.WriteLine(group.Key + " x" + group.Count());
            Console.WriteLine("Time.timeScale " + Time.timeScale);
            return;
        }
        // Looked up by full type name in the scripts' assembly; a script and an object of one name
        // are both printed.
        Type script = typeof(Movement).Assembly.GetType(name);
        GameObject target = Engine.objects.Find(o => o.name == name);
        if (script == null && target == null) Console.WriteLine("no script or object " + name);
        foreach (FieldInfo field in script?.GetFields(BindingFlags.Public | BindingFlags.Static) ?? new FieldInfo[0])
            Console.WriteLine(name + "." + field.Name + " = " + Text(field.GetValue(null)));
        if (target == null) return;
        Console.WriteLine(name + (target.activeSelf ? "" : " (hidden)") + " position " + Text(target.transform.position) + " scale " + Text(target.transform.localScale));
        foreach (Component component in target.GetComponents<Component>())
            foreach (MemberInfo member in component.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                // Only members the component's own type declares, and only int, float, bool or
                // string values; null values drop out.
                object value = (member as FieldInfo)?.GetValue(component) ?? (member as PropertyInfo)?.GetValue(component);
                if (value is int || value is float || value is bool || value is string)
                    Console.WriteLine(component.GetType().Name + "." + member.Name + " = " + value);
            }
    }

    static string Text(object value)
    {
        if (value is Vector3 v) return "(" + v.x + ", " + v.y + ", " + v.z + ")";
        if (value is Object obj) return obj.name;
        // Anything else prints by concatenation, null as empty; an int grid lists only its nonzero
        // cells, so a 2 at [1,0] gives "[1,0] 2".
        if (!(value is int[,] cells)) return "" + value;
        List<string> set = new List<string>();
        for (int i = 0; i < cells.GetLength(0); i++)
            for (int j = 0; j < cells.GetLength(1); j++)
                if (cells[i, j] != 0) set.Add("[" + i + "," + j + "] " + cells[i, j]);
        return string.Join(", ", set);
    }

    /// <summary>
    /// Scenes other than Loading and Battle1, Main Screen included, get the menu. Order matters:
    /// objects that Wire makes for fields are found again by later Named calls of the same name.
    /// </summary>
    static void Build(string scene)
    {
        Console.WriteLine("== scene " + scene);
        if (scene == "Loading")
        {
            Named("Loading").AddComponent<Animator>();
            Script<LoadManager>("Loading");
        }
        else if (scene == "Battle1")
        {
            Script<Movement>("player");
            Script<TimeManager>("TimeManager");
            Script<EnemyManager>("EnemyManager");
            Script<NdMapGenerator>("NdMapGenerator");
            DayNightCycleManager day = Script<DayNightCycleManager>("DayNightCycleManager");
            day.Sun.intensity = 0.5f;
            day.map.intensity = 0.6f;
            Script<Button>("Button");
            Script<SoundFXManager>("SoundFXManager");
            // Made before IconManager is wired, so any of its GameObject fields with these names
            // get these objects.
            foreach (string icon in new[] { "OrbIcon", "DaggerIcon", "ShotIcon", "LavaRainIcon", "FireRingIcon" }) Named(icon);
            Script<IconManager>("IconManager");
            // Upgrade1 to 3 already exist, made empty for Movement's fields above, so the cards go
            // onto those objects.
            for (int i = 1; i <= 3; i++)
            {
                GameObject card = Named("Upgrade" + i);
                card.tag = card.name;
                Upgrading upgrading = card.AddComponent<Upgrading>();
                upgrading.UpTitle = Named(card.name + "/UpTitle").AddComponent<TMP_Text>();
                upgrading.UpDesc = Named(card.name + "/UpDesc").AddComponent<TMP_Text>();
                // Runs after UpTitle and UpDesc are set, so Wire, which fills only empty fields,
                // keeps them.
                Wire(upgrading);
                card.SetActive(false);
            }
            // Hides the BackgroundBlack object that Movement's wiring made; a field of either
            // spelling wired later gets a hidden object.
            Named("BackgroundBlack").SetActive(false);
            Named("BackroundBlack").SetActive(false);
            Script<StatsManager>("StatsManager");
            Script<ParticleManager>("ParticleManager");
            Script<XpAI>("xp").gameObject.SetActive(false);
        }
        else
        {
            Script<MainButtons>("Menu");
            Named("UpdateInfo1").SetActive(false);
        }
    }

    /// <summary>
    /// An object of the name is reused whether shown or hidden, so fields of one name share one
    /// object within a scene.
    /// </summary>
    static GameObject Named(string name) => Engine.objects.Find(o => o.name == name) ?? new GameObject(name);

    static T Script<T>(string name) where T : MonoBehaviour, new()
    {
        // Wired before the next frame's Begin, so the fields are set by the time Awake and Start
        // run.
        T script = Named(name).AddComponent<T>();
        Wire(script);
        return script;
    }

    // As Unity's inspector: each empty GameObject, AudioClip or component field, public or [SerializeField],
    // gets the scene's object of the field's name, made if missing.
    static void Wire(MonoBehaviour script)
    {
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            Type type = field.FieldType;
            // Values from initializers or set by Build are kept; a private field needs
            // [SerializeField].
            if (field.GetValue(script) != null || !field.IsPublic && field.GetCustomAttribute<SerializeField>() == null) continue;
            if (type == typeof(GameObject)) field.SetValue(script, Named(field.Name));
            else if (type == typeof(AudioClip))
                field.SetValue(script, clips.TryGetValue(field.Name, out AudioClip clip) ? clip : clips[field.Name] = new AudioClip { name = field.Name, length = 0.5f });
            else if (type.IsSubclassOf(typeof(Component)))
            {
                GameObject obj = Named(field.Name);
                // The type is known only at run time, so the generic GetComponent is called by
                // reflection, then AddComponent if there is none; fields of other types stay
                // untouched.
                field.SetValue(script, Generic(obj, "GetComponent", type) ?? Generic(obj, "AddComponent", type));
            }
        }
    }

    static object Generic(GameObject obj, string method, Type type) =>
        typeof(GameObject).GetMethod(method).MakeGenericMethod(type).Invoke(obj, null);
}
