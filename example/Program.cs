// The start: it does the engine's part on top of the stand-in engine in stubs/UnityEngine. It builds
// the two scenes in code the way their scene files would set them up, steps the frames at 50 a
// second and reads the player's actions from standard input, one a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Units a second; at 0.02 s a frame the player moves at most 0.08 units in each frame of a
    /// walk.
    /// </summary>
    const float walkSpeed = 4f;
    /// <summary>
    /// Maps a handler name to the action that press runs. Button fills it, and each scene builder
    /// clears it first, so only the loaded scene's names can be pressed or are listed in the usage
    /// line.
    /// </summary>
    static readonly Dictionary<string, Action> buttons = new Dictionary<string, Action>();

    public static void Main()
    {
        Start();
        string line;
        // ReadLine gives null at the end of input, which ends the loop and the program.
        while ((line = Console.ReadLine()) != null)
        {
            Act(line);
        }
    }

    /// <summary>
    /// Registers the scenes, loads "Menu" and plays its first frame.
    /// </summary>
    public static void Start()
    {
        // The builders run only inside Engine.Step, when it finds a scene pending, so every name
        // given to LoadLevel must be registered before that Step.
        Engine.Register("Menu", Menu);
        Engine.Register("Robber", Robber);
        // LoadLevel only marks Menu as next; the Step after it clears the objects, builds the
        // scene and runs the first Start calls, so Show has a scene to print. After this opening
        // frame the clock reads 0.02 s.
        Application.LoadLevel("Menu");
        Engine.Step(false);
        Show();
    }

    /// <summary>
    /// Runs one action of the player's, at least one frame long, then shows what the player sees.
    /// </summary>
    public static void Act(string line)
    {
        // Empty entries are dropped, so extra spaces between words don't change the word counts
        // checked below.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Each word after the first is parsed with the invariant culture, so a dot is the decimal
        // point; a word that fails becomes NaN. For "walk 3 4" this gives [3, 4]. A NaN makes
        // "wait" fail its >= 0 test and fall through to the usage line.
        var numbers = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out var n) ? n : float.NaN).ToArray();
        // Find matches only active objects, so this is null in the Menu scene and walk is then
        // refused.
        var player = GameObject.Find("Robbert");
        // A tap is a frame with the finger down after one with it up; a button acts as the finger
        // lifts.
        if (words.Length == 1 && words[0] == "click")
        {
            // A click always costs two frames, so the clock moves 0.04 s.
            Engine.Step(false);
            Engine.Step(true);
        }
        else if (words.Length == 2 && words[0] == "press" && buttons.ContainsKey(words[1]))
        {
            // The handler runs between two frames, so scripts see its changes in the up frame that
            // follows.
            Engine.Step(true);
            buttons[words[1]]();
            Engine.Step(false);
        }
        else if (words.Length == 3 && words[0] == "walk" && player != null && !numbers.Any(float.IsNaN))
        {
            // The walk stays on the ground: y is 0 and the two numbers are x and z.
            var target = new Vector3(numbers[0], 0, numbers[1]);
            do
            {
                // Each frame moves at most 0.08 units, and MoveTowards returns the target exactly
                // on the last, shorter step, so the loop ends. From (0,0,0) to (0,0,1) takes 13
                // frames. The do loop runs one frame even when the player already stands at the
                // target.
                player.transform.position = Vector3.MoveTowards(player.transform.position, target, walkSpeed * Time.deltaTime);
                Engine.Step(false);
            }
            while (player.transform.position != target);
        }
        else if (words.Length == 2 && words[0] == "wait" && numbers[0] >= 0)
        {
            // The frame count is the seconds over 0.02, rounded, and at least 1: "wait 1" runs 50
            // frames, and "wait 0" or "wait 0.001" runs one.
            for (var frame = 0; frame < Math.Max(1, Math.Round(numbers[0] / Time.deltaTime)); frame++)
            {
                Engine.Step(false);
            }
        }
        else
        {
            // Any other line, including a press of a name this scene has not registered, prints
            // the usage and runs no frame.
            Console.WriteLine("actions: click | press NAME (" + string.Join(", ", buttons.Keys) + ") | walk X Z | wait S");
            return;
        }
        Show();
    }

    /// <summary>
    /// Prints each active object that the player can see or that shows state.
    /// </summary>
    static void Show()
    {
        // The money figure is read from the para type itself, not from an object, so the header
        // shows it in either scene.
        Console.WriteLine($"== {Engine.scene}, {Time.time:0.00} s, money made {para.oyunicipara}");
        // Objects print in the order they were created; an object under an inactive parent is
        // skipped too.
        foreach (var obj in Engine.objects.Where(g => g.activeInHierarchy))
        {
            // Each component gives a short text or null; an object whose components all give null
            // is left out.
            var seen = string.Join(", ", obj.GetComponents<Component>().Select(Describe).Where(s => s != null));
            if (seen != string.Empty)
            {
                Console.WriteLine($"   {obj.path}: {seen}");
            }
        }
    }

    static string Describe(Component component)
    {
        // Atan2(x, z) of the object's turned +Z gives the facing printed for DamageManager: 0° for
        // +Z, 90° for +X.
        var facing = component.transform.rotation * Vector3.forward;
        // The first case that matches wins. A Transform prints its world position only when its
        // object has a Collider. An Image prints overrideSprite's name when set, else sprite's,
        // else nothing. An Animator prints only when some bool is true, listing the true ones in
        // sorted order.
        return component switch
        {
            Transform at when at.GetComponent<Collider>() != null => "at " + at.position,
            Text text => $"\"{text.text}\"",
            Image image => (image.overrideSprite ?? image.sprite)?.name,
            Animator animator when animator.bools.ContainsValue(true) => "on: " + string.Join(" ", animator.bools.Where(b => b.Value).Select(b => b.Key)),
            Renderer renderer => renderer.enabled ? "shown" : "hidden",
            Collider collider => (collider.isTrigger ? "trigger " : "collider ") + (collider.enabled ? "on" : "off"),
            DamageManager character => $"{character.tag}, can {character.can}, facing {Math.Atan2(facing.x, facing.z) * 180 / Math.PI:0}°",
            _ => null,
        };
    }

    /// <summary>
    /// Builds the Menu scene; Start of its scripts runs later in the same Step that called this.
    /// </summary>
    static void Menu()
    {
        buttons.Clear();
        var grandpa = Add("dede");
        grandpa.AddComponent<AudioSource>();
        var dede = Script<menudede>(grandpa);
        // The Animator is wired in by hand, since Script fills only AudioClip and Sprite fields.
        dede.dede = grandpa.AddComponent<Animator>();
        Button("facebook", dede.facebook);
        Button("allgames", dede.allgames);
        Button("play", dede.play);
        Script<reklam>(Add("reklam"));
    }

    /// <summary>
    /// Builds the play scene: the player with camera and five weapons, their buttons, two prefabs,
    /// 24 characters and the level's HUD.
    /// </summary>
    static void Robber()
    {
        buttons.Clear();
        // Act finds the player by this name, so walk depends on it.
        var player = Add("Robbert");
        player.tag = "Player";
        // The box spans y 0 to 2 around the player's origin, 1 unit wide and deep.
        var body = player.AddComponent<BoxCollider>();
        body.center = new Vector3(0, 1, 0);
        body.size = new Vector3(1, 2, 1);
        var swing = player.AddComponent<Animator>();
        Add("KanYeri", player, new Vector3(0, 1, 0));
        var clothes = Add("Old_man_low_1", player);
        Add<Renderer>("Outerwear", clothes);
        Add<Renderer>("PantsLow", clothes);
        var eye = Add("Camera", player, new Vector3(0, 1.6f, 0));
        eye.tag = "MainCamera";
        eye.AddComponent<Camera>();
        // Held in the hand beside the line of sight, each weapon reaches up to 2.9 units ahead.
        var weapons = new[] { "bicak", "sopa", "civilisopa", "balta", "balyoz" }.Select(name =>
        {
            // The weapons are children of the player and share its root, so Engine.Contacts never
            // pairs them with its body or with each other. ToArray runs this lambda at once, in
            // the listed order that the tuple below relies on.
            var weapon = Add(name, player, new Vector3(0.4f, 1, 0.6f));
            weapon.tag = "Zopa";
            var blade = weapon.AddComponent<BoxCollider>();
            // The box runs from z -0.3 to 2.3 in the weapon's space; with the 0.6 offset that is
            // 0.3 to 2.9 ahead of the player, and 0.1 to either side of the hand.
            blade.center = new Vector3(0, 0, 1);
            blade.size = new Vector3(0.2f, 0.2f, 2.6f);
            Script<zopa>(weapon);
            return weapon;
        }).ToArray();

        var controls = Add("controls");
        controls.AddComponent<AudioSource>();
        var control = Script<butoncontrol>(controls);
        (control.bicak, control.sopa, control.civilisopa, control.balta, control.balyoz) = (weapons[0], weapons[1], weapons[2], weapons[3], weapons[4]);
        control.Cloth1 = true;
        control.Cloth2 = true;
        control.karakter = swing;
        control.para = Add<Text>("GenelPara");
        Button("bicakbutton", control.bicakbutton);
        Button("sopabuton", control.sopabuton);
        Button("civilisopabutton", control.civilisopabutton);
        Button("baltabutton", control.baltabutton);
        Button("balyozbutton", control.balyozbutton);
        Button("giysi1", control.giysi1);
        Button("giysi2", control.giysi2);
        // The attack button: its tap swings (vurus), its release (vurusiptal) ends the swing.
        var attack = Button("vurus", control.vurus);
        // vurusiptal has no on-screen object; it exists only in the table, so it can be pressed
        // but is never printed.
        buttons["vurusiptal"] = control.vurusiptal;
        attack.AddComponent<Image>();
        Script<spritecontrol>(attack);

        var pickup = Add("paraalma");
        pickup.AddComponent<Renderer>();
        Script<destroy>(pickup);
        var money = Add("para");
        var coin = money.AddComponent<BoxCollider>();
        coin.isTrigger = true;
        coin.size = new Vector3(0.5f, 0.5f, 0.5f);
        // Prefab takes paraalma out of the scene, so it is neither stepped nor shown. The para
        // script keeps a reference to it for Instantiate, whose copies enter the scene.
        Script<para>(money).paraalmaprefab = Engine.Prefab(pickup);
        // The money object leaves the scene too; every character holds this one template in
        // damage.para.
        Engine.Prefab(money);

        // Two characters of each kind stand in a row 10 units ahead, 3 apart, each walking 1 unit
        // to and fro along the player's line of sight.
        string[] kinds = { "Father", "Reader", "Security", "Salesman", "Grand", "Mother", "Male4", "Male3", "Male1", "Janitor", "Female2", "Female1" };
        for (var i = 0; i < 2 * kinds.Length; i++)
        {
            // With i from 0 to 23, x runs from -36 to 33 in steps of 3, all at z = 10.
            var start = new Vector3((i - 12) * 3, 0, 10);
            // Names run Father1 to Female11, then Father2 to Female12; the tag is the kind alone.
            var character = Add(kinds[i % 12] + (i / 12 + 1), null, start);
            character.tag = kinds[i % 12];
            character.AddComponent<Animator>();
            character.AddComponent<AudioSource>();
            character.AddComponent<CapsuleCollider>().center = new Vector3(0, 1, 0);
            // The first capsule is solid and this one is a trigger, so one weapon box overlapping
            // both brings OnCollisionEnter and OnTriggerEnter. A character's own capsules never
            // pair, since they share a root.
            var reach = character.AddComponent<CapsuleCollider>();
            reach.center = new Vector3(0, 1, 0);
            reach.isTrigger = true;
            var damage = Script<DamageManager>(character);
            damage.can = 100;
            damage.blood = Add("blood", character, new Vector3(0, 1, 0));
            damage.blood.AddComponent<Renderer>();
            damage.para = money;
            // At WaypointMover's default speed of 1, each 1-unit leg takes 1 s, or 50 frames.
            Script<WaypointMover>(character).waypoints = new[] { start, start + Vector3.forward };
        }

        var hud = Add("hud");
        hud.AddComponent<AudioSource>();
        var level = Script<levelmanager>(hud);
        // These two views parent the targets, texts and ticks; while one is inactive, everything
        // below it is skipped by Show and Find.
        var single = level.tekgorunum = Add("tekgorunum");
        var both = level.ciftgorunum = Add("ciftgorunum");
        level.target1 = Add<Image>("target1", single);
        level.target2 = Add<Image>("target2", both);
        level.target3 = Add<Image>("target3", both);
        level.vurmasayisigoster = Add<Text>("vurmasayisigoster", single);
        level.toplanacakparagoster = Add<Text>("toplanacakparagoster", single);
        level.vurmasayisigoster2 = Add<Text>("vurmasayisigoster2", both);
        level.vurmasayisigoster3 = Add<Text>("vurmasayisigoster3", both);
        level.toplanacakparagoster2 = Add<Text>("toplanacakparagoster2", both);
        level.target1tamamlandi = Tick("target1tamamlandi", single);
        level.paratamamlandi = Tick("paratamamlandi", single);
        level.target2tamamlandi = Tick("target2tamamlandi", both);
        level.target3tamamlandi = Tick("target3tamamlandi", both);
        level.paratamamlandi2 = Tick("paratamamlandi2", both);
        level.oyunicipara = Add<Text>("oyunicipara");
        level.levelgoster = Add<Text>("levelgoster");
        level.menuanim = Add<Animator>("menu");
        Button("menuexitbutton", level.menuexitbutton);
        Button("nextlevelbutton", level.nextlevelbutton);
    }

    /// <summary>
    /// The GameObject constructor puts every object into the scene at once. The position is local,
    /// so with no parent it is the world position.
    /// </summary>
    static GameObject Add(string name, GameObject parent = null, Vector3 position = default)
    {
        var obj = new GameObject(name);
        obj.transform.parent = parent?.transform;
        obj.transform.localPosition = position;
        return obj;
    }

    /// <summary>
    /// Returns the new component, not its object.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null) where T : Component
    {
        return Add(name, parent).AddComponent<T>();
    }

    /// <summary>
    /// Adds the script with a blank placeholder, named after its field, in each clip and sprite field.
    /// </summary>
    static T Script<T>(GameObject obj) where T : MonoBehaviour
    {
        var script = obj.AddComponent<T>();
        // GetFields with no flags sees only public fields. A placeholder's name is what the stub's
        // AudioSource prints as a sound and what Show prints for a sprite.
        foreach (var field in typeof(T).GetFields().Where(f => f.FieldType == typeof(AudioClip) || f.FieldType == typeof(Sprite)))
        {
            var placeholder = (UnityEngine.Object)Activator.CreateInstance(field.FieldType);
            placeholder.name = field.Name;
            field.SetValue(script, placeholder);
        }
        return script;
    }

    /// <summary>
    /// An on-screen button named after the handler that it is wired to.
    /// </summary>
    static GameObject Button(string handler, Action click)
    {
        // A later button with the same name replaces the earlier action. The Button component
        // itself prints nothing, so the object shows only if another component describes it.
        buttons[handler] = click;
        return Add<Button>(handler).gameObject;
    }

    static GameObject Tick(string name, GameObject view)
    {
        var tick = Add<Image>(name, view);
        // Show prints "tick" for this image while its view is active.
        tick.sprite = new Sprite { name = "tick" };
        return tick.gameObject;
    }
}
