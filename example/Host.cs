// The start's engine part: it builds the game's two scenes in code, as the editor's scenes hold them,
// and plays them from typed commands (see README.md). The tests drive the game through it too.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// Keeps the command loop's shared state: the writer that receives all output, and the last scene
/// name printed, so that each scene change is announced once.
/// </summary>
public static class Host
{
    /// <summary>
    /// Every line the host writes goes here. Tests replace it with TextWriter.Null.
    /// </summary>
    public static TextWriter Out = Console.Out;
    /// <summary>
    /// Start resets this to null, so the scene it loads counts as new and gets announced.
    /// </summary>
    static string shownScene;

    /// <summary>
    /// Registers both scene builders by name, clears the quit flag and the announced scene, loads
    /// the hangar and runs its first frame. Calling it again rebuilds the hangar from the current
    /// save.
    /// </summary>
    public static void Start()
    {
        Engine.Register("MainMenu", MainMenu);
        Engine.Register("DesertMissions", DesertMissions);
        // Reset so that a host restarted after Exit accepts commands again. Both Program's loop
        // and the frames command stop on this flag.
        Engine.HasQuit = false;
        shownScene = null;
        Engine.Load("MainMenu");
        Frame();
    }

    public static void Execute(string line)
    {
        // Empty entries are dropped, so doubled spaces do not shift the arguments. A blank line
        // yields no words, and FirstOrDefault then gives null.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Bad input of the kinds listed in the catch prints a "?" line instead of ending the loop.
        // Other exceptions still propagate.
        try
        {
            switch (words.FirstOrDefault())
            {
                case "click":
                    // A missing object or method word throws IndexOutOfRangeException, which is
                    // caught below. The argument word is optional.
                    Click(words[1], words[2], words.ElementAtOrDefault(3));
                    break;
                case "type":
                    var field = Find(words[1]);
                    // The rest of the line is rejoined with single spaces, so "type VikhrInput"
                    // with no text sets the field to an empty string.
                    var text = string.Join(" ", words.Skip(2));
                    // Slider values are parsed with the invariant culture, so "0.5" reads the same
                    // on any locale. Any other object must hold an InputField; otherwise the null
                    // reference is caught below.
                    if (field.GetComponent<Slider>() is Slider slider) slider.value = float.Parse(text, CultureInfo.InvariantCulture);
                    else field.GetComponent<InputField>().text = text;
                    break;
                case "frames":
                    // Stops early once the game quits. A count of zero or less runs no frames.
                    for (int i = int.Parse(words[1]); i > 0 && !Engine.HasQuit; i--) Frame();
                    break;
                case "screen":
                    foreach (var shown in Screen()) Out.WriteLine(shown);
                    break;
                // A blank line does nothing, rather than printing the help.
                case null:
                    break;
                default:
                    Out.WriteLine("commands: click OBJECT METHOD [ARG], type FIELD TEXT, frames N, screen");
                    break;
            }
        }
        catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is FormatException || e is NullReferenceException
            || e is InvalidCastException || e is OverflowException)
        {
            // Only the message is printed and the loop goes on; for example, "frames x" prints "?
            // " followed by the FormatException's message.
            Out.WriteLine("? " + e.Message);
        }
    }

    // What a button's or an event's call does: the method on the object's behaviours, then one frame.
    static void Click(string objectName, string methodName, string argument)
    {
        // Non-public and static methods are included, so private handlers and static methods can
        // be called by name.
        var flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        // Behaviours are tried in component order, and the first one whose type has a method with
        // that name is used.
        var target = Find(objectName).GetComponents<MonoBehaviour>()
            .Select(behaviour => (behaviour, method: behaviour.GetType().GetMethod(methodName, flags)))
            .FirstOrDefault(found => found.method != null);
        if (target.method == null) throw new ArgumentException(objectName + " has no " + methodName);
        // Every parameter is parsed from the one argument word. A method without parameters
        // ignores the word.
        var arguments = target.method.GetParameters().Select(p => Parse(argument, p.ParameterType)).ToArray();
        // Static methods get a null target. One frame runs after the call so that the screen
        // reflects it.
        Engine.Invoke(target.method, target.method.IsStatic ? null : target.behaviour, arguments);
        Frame();
    }

    /// <summary>
    /// Strings pass through as they are, and are null when the word is absent. Primitives go
    /// through Convert.ChangeType: "4" becomes int 4, "99999999999" throws OverflowException, and a
    /// missing word throws InvalidCastException, both caught in Execute. Any other type is treated
    /// as an object name, and that object's component of the parameter's type is passed; for
    /// example, "OnTriggerExit KA50" passes KA50's Collider.
    /// </summary>
    static object Parse(string argument, Type type) =>
        type == typeof(string) ? argument
        : type.IsPrimitive ? Convert.ChangeType(argument, type, CultureInfo.InvariantCulture)
        : Find(argument).GetComponent(type);

    /// <summary>
    /// Runs one engine frame. If the scene name has changed, it prints the new name and recurses
    /// until the name stays the same, so each change is printed once and the new scene's objects
    /// get a frame before the next command.
    /// </summary>
    static void Frame()
    {
        Engine.Frame();
        if (Engine.SceneName == shownScene) return;
        Out.WriteLine("scene: " + (shownScene = Engine.SceneName));
        Frame();//the new scene's first frame
    }

    // Each active object's visible state: texts, fields, open windows, locked buttons, cameras, playing sounds.
    public static IEnumerable<string> Screen() =>
        new[] { "scene " + Engine.SceneName + ", game speed " + Time.timeScale }.Concat(
            Engine.Objects.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.GetComponents<Component>().Select(Show).Where(s => s != null).Select(s => o.name + s)));

    /// <summary>
    /// Turns one component into the suffix written after its object's name, or null to leave it
    /// out. A Text with no text gives an empty suffix, so the bare object name still appears, and
    /// tests use that to check that the object is active. Closed windows, enabled buttons and
    /// cameras that are not playing sound show nothing; a disabled Button shows as locked.
    /// </summary>
    static string Show(Component component) => component switch
    {
        Text text => text.text == string.Empty ? string.Empty : ": " + text.text,
        InputField field => ": [" + field.text + "]",
        Slider slider => ": slider " + slider.value,
        ScrollRect scroll => ": scrolled " + scroll.horizontalNormalizedPosition,
        Image image => ": filled " + image.fillAmount,
        Animator window => window.GetBool("IsDisabled") ? null : ": open",
        Button { enabled: false } => ": locked",
        BlurOptimized blur => blur.enabled ? ": camera, blurred" : ": camera",
        AudioSource { isPlaying: true } sound => ": sound, pitch " + sound.pitch,
        _ => null
    };

    // Names match with a Latin A for the Cyrillic А of 2А42.
    public static GameObject Find(string name) =>
        Engine.Objects.FirstOrDefault(o => Latin(o.name) == Latin(name)) ?? throw new ArgumentException("no object " + name);

    /// <summary>
    /// Both sides of the comparison go through this, so either spelling of the letter matches. Only
    /// the capital and small forms are mapped, and every other character must match exactly.
    /// </summary>
    static string Latin(string name) => name.Replace('\u0410', 'A').Replace('\u0430', 'a');

    /// <summary>
    /// Builds the hangar scene. It adds App and the managers with their fields filled, ten level
    /// icons each with a ClosedIcon child, the price texts and five closed windows. It then parents
    /// the panel children and hides the panels that start closed.
    /// </summary>
    static void MainMenu()
    {
        Add<App>("App").TargetObjectAnchor = new GameObject("MainCamera").transform;
        Fill(Add<AudioManager>("AudioManager"), false);
        // Display's GameObject fields each get a Text so its labels have somewhere to show. The
        // handlers are given Display's object.
        var display = Fill(Add<MainMenuUIComponents.Display>("Display"), true);
        Add<MainMenuUIComponents.Handlers>("Handlers").display = display.gameObject;
        Add<UnityAdd>("UnityAdd");
        Add<Purchase>("Purchase");
        // The icons are named "1" to "10", which is how tests refer to them, as in "2: locked".
        for (int level = 1; level <= 10; level++)
        {
            var icon = Add<LevelIconManager>(level.ToString());
            icon.gameObject.AddComponent<Button>();
            icon.ClosedIcon = new GameObject("ClosedIcon");
            icon.ClosedIcon.transform.parent = icon.transform;
        }
        foreach (var item in new[] { "2\u041042", "C8", "Vikhr", "Health", "Fuel" })
            new GameObject(item + "_Price_Text").AddComponent<Text>();
        foreach (var window in new[] { "PlayMenu", "ProfileMenu", "WeaponMenu", "PurchasesMenu", "SettingsMenu" })
            new GameObject(window).AddComponent<Animator>().SetBool("IsDisabled", true);
        // Arrange runs before Hide, so hiding a panel also hides its children, since Screen lists
        // only objects that are activeInHierarchy.
        Arrange("MissionLoadingScreen: MissionTitleText MissionDescriptionText", "ProgressBar: ProgressBarFillImage",
            "InsufficientResourcesErrorPanel: InsufficientResourcesErrorText", "LessMoneyNotification: LessMoneyError");
        Hide("LanguageSelection MissionLoadingScreen ProgressBar InsufficientResourcesErrorPanel LessMoneyNotification");
    }

    /// <summary>
    /// Builds the mission scene around KA50, tagged Player, which carries the physics, the
    /// controller, the three weapons and the cockpit panel. Every camera gets a disabled blur. The
    /// secondary cameras, the instructions, the pause menu and the ten mission objects start
    /// hidden.
    /// </summary>
    static void DesertMissions()
    {
        var app = Add<App>("App");
        var helicopter = new GameObject("KA50") { tag = "Player" };
        app.TargetObjectAnchor = helicopter.transform;
        // Rigidbody is listed before HelicopterController, whose Awake fetches it.
        foreach (var part in new[] { typeof(Rigidbody), typeof(Collider), typeof(HelicopterController), typeof(Gun2A42), typeof(GunC8), typeof(Vikhr) })
            helicopter.AddComponent(part);
        Fill(helicopter.AddComponent<CabinaPanelUI>(), true);
        Fill(Add<AudioManager>("AudioManager"), false);
        var cameras = Fill(Add<CamersManager>("CamersManager"), false);
        // Every GameObject field of the camera manager gets a disabled blur. Show reports that
        // blur as "camera" or "camera, blurred".
        foreach (var camera in typeof(CamersManager).GetFields().Select(f => f.GetValue(cameras)).OfType<GameObject>())
            camera.AddComponent<BlurOptimized>().enabled = false;
        var display = Fill(Add<GameMenuUIComponents.Display>("Display"), true);
        var missions = Add<MissionsManager>("MissionsManager");
        // Display is set before Fill, and Fill only fills null fields, so no second Display object
        // is made.
        missions.Display = display.gameObject;
        Fill(missions, false);
        Add<GameMenuUIComponents.Handlers>("Handlers");
        Fill(Add<TutorialDisplay>("Tutorial"), true).gameObject.AddComponent<TutorialHandlers>();
        var border = Fill(Add<WorldBorder>("WorldBorder_01"), true);
        // The second border shares the first one's warning screen instead of getting its own.
        Add<WorldBorder>("WorldBorder_02").WorldBorderScreen = border.WorldBorderScreen;
        Arrange("PauseMenu: LoadMainMenuButton ResumeButton", "TutorialUI: Tuts Instruction_01 Instruction_02 Next",
            "Tuts: vikhrTut c8Tut Gun2\u041042Tut Tut01 Tut02 Tut03 Tut04 Tut05 Tut06 Tut07", "Instruction_01: Instruction_01_Text",
            "Instruction_02: Instruction_02_Text Instruction_03_Text Instruction_04_Text Instruction_05_Text");
        // Every name here must already exist, because Hide throws through Find on a missing one.
        // The range gives mission_01 to mission_10 through the two-digit format.
        Hide("C2\u043042Camera FollowCamera C8Camera RotateAroundCamera Instruction_01 Instruction_02 PauseMenu Notification WorldBorderScreen "
            + string.Join(" ", Enumerable.Range(1, 10).Select(n => "mission_" + n.ToString("00"))));
    }

    /// <summary>
    /// Each call makes a new root object. Names are not checked for uniqueness, and Find returns
    /// the first match.
    /// </summary>
    static T Add<T>(string name) where T : MonoBehaviour => new GameObject(name).AddComponent<T>();

    // Gives each empty public field an object named after it: a GameObject (with a Text where texts is set),
    // or an object holding the component the field's type names; clips get a blank placeholder.
    static T Fill<T>(T behaviour, bool texts) where T : MonoBehaviour
    {
        // Only instance fields that are still null are filled, so values set before the call are
        // kept and static fields are left alone.
        foreach (var field in typeof(T).GetFields().Where(f => !f.IsStatic && f.GetValue(behaviour) == null))
        {
            if (field.FieldType == typeof(AudioClip)) field.SetValue(behaviour, new AudioClip());
            else if (field.FieldType == typeof(GameObject))
            {
                var made = new GameObject(field.Name);
                if (texts) made.AddComponent<Text>();
                field.SetValue(behaviour, made);
            }
            else if (typeof(Component).IsAssignableFrom(field.FieldType))
                field.SetValue(behaviour, new GameObject(field.Name).AddComponent(field.FieldType));
        }
        return behaviour;
    }

    /// <summary>
    /// Each group is written "parent: child child". Splitting on ':' means names cannot contain a
    /// colon, and RemoveEmptyEntries drops the space after it. The parent is looked up again for
    /// each child.
    /// </summary>
    static void Arrange(params string[] groups)
    {
        foreach (var group in groups.Select(g => g.Split(':')))
            foreach (var child in group[1].Split(' ', StringSplitOptions.RemoveEmptyEntries))
                Find(child).transform.parent = Find(group[0]).transform;
    }

    /// <summary>
    /// Names must be separated by single spaces; this split keeps empty entries, so a doubled space
    /// would send an empty name to Find, which throws.
    /// </summary>
    static void Hide(string names)
    {
        foreach (var name in names.Split(' ')) Find(name).SetActive(false);
    }
}
