// The example host: it builds the scenes the game asks for, runs the frames and passes the player's input,
// one line at a time from standard input, printing the screen each time it changes.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using CnControls;
using DalbeNix;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Console driver for the example. Main loads a scene, and each input line then becomes a command
/// for Run, which drives frames through Engine and calls into the game's components by reflection.
/// After each command, the screen text is printed if it changed.
/// </summary>
public static class Program
{
    /// <summary>
    /// The fixed step given to every Engine.Frame call: 30 frames per simulated second.
    /// </summary>
    const float FrameTime = 1f / 30;
    /// <summary>
    /// The last screen text seen, which PrintIfChanged compares against so that an unchanged screen
    /// is not printed again.
    /// </summary>
    static string lastScreen = "";
    /// <summary>
    /// A copy of Scenes.Loads taken at the last print. A mismatch tells PrintIfChanged that a scene
    /// has been built since then.
    /// </summary>
    static int shownLoads;

    public static void Main(string[] args)
    {
        // Save data goes to the GAME_DATA directory when that variable is set, and otherwise to a
        // save folder under the working directory.
        Engine.DataPath = Environment.GetEnvironmentVariable("GAME_DATA") ?? Path.Combine(Directory.GetCurrentDirectory(), "save");
        Engine.SceneBuilder = Scenes.Build;
        // The first argument names the starting scene, and with none the game starts at Splash.
        // SceneBuilder is assigned on the line before so that the load can reach Scenes.Build.
        SceneManager.LoadScene(args.Length > 0 ? args[0] : "Splash");
        // Runs one frame before the first print. If a scene has been built by then, Loads no
        // longer equals 0, so PrintIfChanged runs a further frame.
        Engine.Frame(FrameTime);
        PrintIfChanged();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            // Blank lines and lines starting with # are skipped without an echo, so input scripts
            // can carry notes.
            if (line.Length == 0 || line.StartsWith("#")) continue;
            Console.WriteLine("> " + line);
            // Dropping empty entries makes extra spaces between words harmless. Any exception from
            // a command, such as a bad number or an unknown name, is printed and the loop goes on.
            try { Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)); }
            catch (Exception e) { Console.WriteLine("cannot do that: " + e.Message); }
            // A bare look prints the full screen even when it is unchanged, and resets the
            // comparison point. Every other command prints only a changed screen.
            if (line == "look") { lastScreen = Screen(); Console.Write(lastScreen); }
            else PrintIfChanged();
        }
    }

    /// <summary>
    /// Dispatches one command by its first word. Any first word not named here is taken as a button
    /// press in Press's form. Every case runs at least one frame except look, touch and a
    /// zero-second wait.
    /// </summary>
    public static void Run(string[] words)
    {
        switch (words[0])
        {
            case "look": break;
            // Runs frames for the given seconds; wait 2 runs 60 frames.
            case "wait": Wait(float.Parse(words[1])); break;
            case "key":
                // Enum.Parse is case-sensitive here, so key names must match KeyCode members
                // exactly.
                KeyCode key = Enum.Parse<KeyCode>(words[1]);
                // Each of the press and the release is followed by its own frame, so code that
                // polls the key sees them in separate frames.
                Engine.Press(key); Engine.Frame(FrameTime);
                Engine.Release(key); Engine.Frame(FrameTime);
                break;
            case "enter": Touch(words[1], words[2], "OnTriggerEnter"); break;
            case "exit": Touch(words[1], words[2], "OnTriggerExit"); break;
            case "collide":
                // Only the first object is sent OnCollisionEnter, with a Collision built from the
                // second object's collider. Unlike enter and exit, the second object is not told.
                Find(words[1]).transform.SendMessage("OnCollisionEnter", new Collision(Find(words[2]).GetComponent<Collider>()), SendMessageOptions.DontRequireReceiver);
                Engine.Frame(FrameTime);
                break;
            // Damage is dealt through Hit, then one frame runs so the game can react.
            case "hit": Hit(Find(words[1]), float.Parse(words[2])); Engine.Frame(FrameTime); break;
            case "touch":
                // Sets both touch axes without running a frame. The next wait or key command runs
                // the frames that read them.
                CnInputManager.SetAxis("Touch Horizontal", float.Parse(words[1]));
                CnInputManager.SetAxis("Touch Vertical", float.Parse(words[2]));
                break;
            // Any other word is taken as a button press, and the remaining words are the method's
            // arguments.
            default: Press(words[0], words.Skip(1).ToArray()); Engine.Frame(FrameTime); break;
        }
    }

    public static void Wait(float seconds)
    {
        // Counts up in whole frames. The 1e-4 margin stops float drift in the running total from
        // adding an extra frame, so wait 1 runs 30 frames and wait 0.5 runs 15. A duration shorter
        // than one frame still runs one.
        for (float t = 0; t < seconds - 1e-4f; t += FrameTime) Engine.Frame(FrameTime);
    }

    /// <summary>A trigger between two objects: each is told of the other's collider.</summary>
    static void Touch(string first, string second, string message)
    {
        // Both names must resolve through Find, which without anyInactive only searches active
        // objects. The frame afterwards lets the handlers' effects show.
        GameObject a = Find(first), b = Find(second);
        a.transform.SendMessage(message, b.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
        b.transform.SendMessage(message, a.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
        Engine.Frame(FrameTime);
    }

    /// <summary>A shot landing on an object, as the shooter would deal it.</summary>
    static void Hit(GameObject target, float amount)
    {
        // The hit position is the target's own position, and the attack name is always bullet.
        DevDamage damage = new DevDamage { value = amount, hitPosition = target.transform.position, attackName = "bullet" };
        // Searches the target first and then its children. The first component with a TakeDamage
        // whose first parameter is DevDamage receives the hit, and no other component does.
        foreach (MonoBehaviour component in target.GetComponentsInChildren<MonoBehaviour>())
        {
            MethodInfo method = component.GetType().GetMethod("TakeDamage");
            if (method != null && method.GetParameters()[0].ParameterType == typeof(DevDamage))
            {
                // The second argument is true when its type is bool, and otherwise a default
                // instance of its type made by Activator.
                Type second = method.GetParameters()[1].ParameterType;
                method.Invoke(component, new object[] { damage, second == typeof(bool) ? (object)true : Activator.CreateInstance(second) });
                return;
            }
        }
        // Reached when no component in the target's hierarchy takes DevDamage. Main prints the
        // message.
        throw new Exception(target.name + " takes no damage");
    }

    /// <summary>A press on a button: Component[@object|#n].Method [argument], on an active object.</summary>
    static void Press(string target, string[] args)
    {
        // The method name is whatever follows the last dot, so the part before it may itself
        // contain dots.
        string typeName = target.Substring(0, target.LastIndexOf('.')), methodName = target.Substring(target.LastIndexOf('.') + 1);
        string objectName = null;
        int index = 1;
        if (typeName.Contains('@')) { objectName = typeName.Substring(typeName.IndexOf('@') + 1); typeName = typeName.Substring(0, typeName.IndexOf('@')); }
        if (typeName.Contains('#')) { index = int.Parse(typeName.Substring(typeName.IndexOf('#') + 1)); typeName = typeName.Substring(0, typeName.IndexOf('#')); }
        // Types are looked up by simple name in the assembly that holds GameDataManager. First
        // throws when none matches, which ends the command with Main's error message.
        Type type = typeof(GameDataManager).Assembly.GetTypes().First(t => t.Name == typeName);
        // Candidates are the objects FindObjectsOfType returns, narrowed to those whose GameObject
        // has the given name. The index then counts from 1 within that list.
        UnityEngine.Object[] found = UnityEngine.Object.FindObjectsOfType(type).Where(o => objectName == null || ((Component)o).gameObject.name == objectName).ToArray();
        // For example, StageManager#2 with only one active StageManager ends here.
        if (found.Length < index) throw new Exception("no active " + target);
        // Picks the first public method with this name and as many parameters as there are
        // arguments. Overloads that differ only in parameter types cannot be told apart.
        MethodInfo method = type.GetMethods().First(m => m.Name == methodName && m.GetParameters().Length == args.Length);
        object[] values = method.GetParameters().Select((p, i) => Convert(args[i], p.ParameterType)).ToArray();
        // A failure inside the called method is logged rather than thrown, so the command still
        // counts as done and Run still runs its frame.
        try { method.Invoke(found[index - 1], values); }
        catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
    }

    static object Convert(string text, Type type)
    {
        // GameObject arguments go through Find with anyInactive, so they may name hidden objects
        // under an active root.
        if (type == typeof(GameObject)) return Find(text, true);
        // A Vector2 is written as x,y with no space, because the line was already split on spaces.
        if (type == typeof(Vector2)) { string[] xy = text.Split(','); return new Vector2(float.Parse(xy[0]), float.Parse(xy[1])); }
        if (type.IsEnum) return Enum.Parse(type, text);
        // Everything else, such as int, float, bool and string, goes through ChangeType with the
        // invariant culture, so decimals use a dot.
        return System.Convert.ChangeType(text, type, System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Roots come only from FindObjectsOfType, so roots it does not return are neither searched nor
    /// shown.
    /// </summary>
    static Transform[] Roots() { return UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null).ToArray(); }

    /// <summary>An object by name: an active one, or with anyInactive any object below an active root.</summary>
    public static GameObject Find(string name, bool anyInactive = false)
    {
        // With anyInactive, each root is walked depth first by Below, which also enters inactive
        // children. Without it, the first object FindObjectsOfType returns with that name wins.
        // Either way, duplicate names resolve to the first one found.
        GameObject found = anyInactive ? Roots().Select(r => Below(r, name)).FirstOrDefault(g => g != null)
            : UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).FirstOrDefault(g => g.name == name);
        return found ?? throw new Exception("no object " + name);
    }

    /// <summary>
    /// Pre-order search: the transform itself is checked first, then each child's subtree in child
    /// order.
    /// </summary>
    static GameObject Below(Transform t, string name)
    {
        if (t.name == name) return t.gameObject;
        for (int i = 0; i < t.childCount; i++) { GameObject g = Below(t.GetChild(i), name); if (g != null) return g; }
        return null;
    }

    /// <summary>A freshly loaded scene is shown after its first frame, once its Start methods have run.</summary>
    static void PrintIfChanged()
    {
        // Loads is compared rather than the scene name, so reloading the same scene also gets the
        // extra frame.
        if (shownLoads != Scenes.Loads) { shownLoads = Scenes.Loads; Engine.Frame(FrameTime); }
        string screen = Screen();
        // lastScreen is updated even when nothing is printed, keeping it equal to the last screen
        // computed.
        if (screen != lastScreen) Console.Write(screen);
        lastScreen = screen;
    }

    /// <summary>The active objects that show something: texts, fills, sprites, buttons, cameras, bars and tweens.</summary>
    public static string Screen()
    {
        // The header holds the scene name and, only when Time.timeScale is not 1, the scale: "==
        // MainMenu, time x0 ==" when the scale is 0.
        StringBuilder sb = new StringBuilder("== " + Scenes.Current + (Time.timeScale == 1 ? "" : ", time x" + Time.timeScale) + " ==\n");
        foreach (Transform root in Roots()) Describe(root, 0, sb);
        return sb.ToString();
    }

    /// <summary>
    /// Children are described into their own builder first, so a node is printed only when it or
    /// some active descendant shows something. Empty containers vanish from the screen.
    /// </summary>
    static void Describe(Transform t, int depth, StringBuilder sb)
    {
        StringBuilder below = new StringBuilder();
        // Only children with activeSelf set are visited, so everything under an inactive object is
        // left out.
        for (int i = 0; i < t.childCount; i++)
            if (t.GetChild(i).gameObject.activeSelf) Describe(t.GetChild(i), depth + 1, below);
        string details = Details(t.gameObject);
        if (details.Length == 0 && below.Length == 0) return;
        // Indents two spaces per depth level and writes the node's line before its descendants.
        sb.Append(new string(' ', depth * 2)).Append(t.name).Append(details).Append('\n').Append(below);
    }

    static string Details(GameObject go)
    {
        string s = "";
        // Line breaks in texts are written as \n so each object stays on one line.
        if (go.GetComponent<Text>() is Text text) s += " \"" + text.text.Replace("\n", "\\n") + "\"";
        if (go.GetComponent<TextMeshProUGUI>() is TextMeshProUGUI tmp) s += " \"" + tmp.text.Replace("\n", "\\n") + "\"";
        // Prints the sprite name in brackets, and the fill only when it is below 1, to two
        // decimals: a fill of 0.5 prints fill 0.50.
        if (go.GetComponent<Image>() is Image image) s += (image.sprite ? " [" + image.sprite.name + "]" : "") + (image.fillAmount < 1 ? " fill " + image.fillAmount.ToString("0.00") : "");
        if (go.GetComponent<Button>() is Button button) s += button.interactable ? " (button)" : " (button, disabled)";
        if (go.GetComponent<Camera>() is Camera camera && camera.enabled) s += " (camera)";
        if (go.GetComponent<NPCHealthHandler>() is NPCHealthHandler npc) s += " health " + npc.currentHealth + "/" + npc.maxHealth;
        // A tween is printed only once its position has moved past 0.
        if (go.GetComponent<DOTweenAnimation>() is DOTweenAnimation tween && tween.position > 0) s += " tween " + tween.position.ToString("0.00");
        return s;
    }
}
