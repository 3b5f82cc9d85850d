// The host: plays Unity's part. It builds the game's two scenes out of the project's components,
// runs their frames and takes typed commands (see README.md).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    // The animals each mission's scene holds, by the names GameControllerAnimal.animalTarget asks for.
    static readonly string[] MissionAnimals = {
        "3 BOAR", "3 BEAR", "4 RHINOCEROS", "3 SHEEP", "4 ZEBRA", "4 STAG", "4 RABBIT", "4 STAG",
        "1 BEAR,3 RHINOCEROS", "3 RABBIT,1 BOAR", "2 SHEEP,2 STAG", "2 ELEPHANT,2 STAG", "2 BEAR,2 STAG",
        "2 FOX,3 HIPPOPOTAMUS", "1 ELEPHANT,4 STAG", "1 BEAR,2 STAG,1 SHEEP", "2 FOX,3 ZEBRA",
        "2 RHINOCEROS,4 STAG", "4 STAG", "2 RABBIT,1 FOX,2 ZEBRA", "4 LION", "4 WOLF", "5 ELEPHANT", "8 WOLF", "12 LION" };

    public static void Main(string[] args)
    {
        // The first argument names a key=value file for PlayerPrefs; without it, prefs start empty
        // and nothing is saved.
        string prefs = args.Length > 0 ? args[0] : null;
        // Each line's key is the text before the first '=' and its value the text up to the next
        // '='.
        if (prefs != null && File.Exists(prefs))
            foreach (var line in File.ReadAllLines(prefs)) PlayerPrefs.values[line.Split('=')[0]] = line.Split('=')[1];
        Start(0);
        // Commands run one per input line until input ends or the game sets Engine.quit through
        // Application.Quit.
        for (string line; !Engine.quit && (line = Console.ReadLine()) != null;) Command(line);
        // Everything the game stored during the run is written back, so the next run starts from
        // it.
        if (prefs != null) File.WriteAllLines(prefs, PlayerPrefs.values.Select(kv => kv.Key + "=" + kv.Value));
    }

    public static void Start(int level)
    {
        // A level's number is its index here, and Application.LoadLevel by name looks the name up
        // in this array.
        Engine.levels = new[] { "MainScene_animal", "animalGame_Scene" };
        Engine.build = l => { if (l == 0) Menu(); else Mission(); };
        // Start may run again after a quit or in a paused scene. timeScale survives loads, and at
        // 0 Time.deltaTime is 0, which would freeze the new scene.
        Engine.quit = false;
        Time.timeScale = 1;
        Engine.Load(level);
    }

    public static void Command(string line)
    {
        // Text after '#' is ignored, so a blank or comment-only line leaves no words and hits case
        // null.
        var w = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Parsing uses the invariant culture, so "0.5" reads the same on any locale; a missing
        // argument throws from w[i].
        float Arg(int i) => float.Parse(w[i], CultureInfo.InvariantCulture);
        switch (w.FirstOrDefault())
        {
            case null: return;
            case "wait":
                // Time runs at 30 frames a second, so "wait 1.5" runs 45 frames, and it stops
                // early if the game quits.
                for (int n = (int)Math.Round(Arg(1) * 30); n > 0 && !Engine.quit; n--) Engine.Frame();
                return;
            case "click":
                // The click lasts a single frame, since Frame clears input after OnGUI.
                Input.click = new Vector2(Arg(1), Arg(2));
                break;
            case "key":
                // The name is matched ignoring case; KeyCode holds only Escape.
                Input.keys.Add(Enum.Parse<KeyCode>(w[1], true));
                break;
            case "drag":
                // A drag is one touch in the Moved phase, at the fixed point 640,600, with the
                // given delta.
                Input.touches.Add(new Touch { position = new Vector2(640, 600), deltaPosition = new Vector2(Arg(1), Arg(2)), phase = TouchPhase.Moved });
                break;
            case "walk":
                Walk(new Vector3(Arg(1), 0, Arg(2)));
                return;
            case "screen":
                foreach (var d in GUI.drawn) Console.WriteLine("  " + d);
                return;
            default:
                Console.WriteLine("unknown command: " + line);
                return;
        }
        // Only click, key and drag reach here: each gets exactly one frame, and its input is
        // cleared at the end of that frame.
        Engine.Frame();
    }

    // The movement joystick's part, while it is shown.
    static void Walk(Vector3 move)
    {
        var player = GameObject.FindGameObjectWithTag("Player");
        var controller = GameObject.FindWithTag("Controller");
        // With no Player-tagged archer or with the joystick object inactive, nothing moves, but
        // one frame still runs.
        if (player == null || !controller.GetComponent<GameControllerAnimal>().MoveControle.active)
        {
            Engine.Frame();
            return;
        }
        var archer = player.GetComponent<ArcherControll>();
        // The whole vector goes into one Move, and walking is true only for the frame that
        // follows.
        player.GetComponent<CharacterController>().Move(move);
        archer.walking = true;
        Engine.Frame();
        archer.walking = false;
    }

    static void Menu()
    {
        var go = Obj("MainMenu");
        Add<AudioSource>(go);
        var menu = Add<MainMenu>(go);
        menu.banner = Obj("Banner");
        Add<AdService>(menu.banner);
        menu.main_Cam = Obj("Main Camera");
        Add<Camera>(menu.main_Cam);
        menu.BoyArcher = Obj("BoyArcher", active: false);
        menu.GirlArcher = Obj("GirlArcher", active: false);
        menu.BoyArcher_S = Preview("BoyArcher_S");
        menu.GirlArcher_S = Preview("GirlArcher_S");
    }

    // The archer seen on the sensitivity screen; its MouseLook needs an ArcherControll, which stays off.
    static GameObject Preview(string name)
    {
        var go = Obj(name, tag: "SensPlayer", active: false);
        var archer = Add<ArcherControll>(go);
        archer.enabled = false;
        Add<MouseLook>(go).a_Cntrl = archer;
        return go;
    }

    /// <summary>
    /// Rebuilt on every load of level 1, with the animals of the mission chosen by the "Value"
    /// pref.
    /// </summary>
    static void Mission()
    {
        var c = Add<GameControllerAnimal>(Obj("Controller", tag: "Controller"));
        Add<AudioSource>(c.gameObject);
        c.ads = Obj("Ads");
        Add<AdService>(c.ads);
        c.arrowCam = Obj("ArrowCam");
        Add<Camera>(c.arrowCam).enabled = false;
        Add<ArrowCam>(c.arrowCam);
        c.MoveControle = Obj("MoveControle", active: false);
        c.EnvirmentObj = Enumerable.Range(0, 3).Select(i => Obj("Envirment" + i, active: false)).ToArray();
        // Mission1 to Mission25 land at indices 0 to 24, one for each MissionAnimals entry.
        c.MissionArray = Enumerable.Range(1, 25).Select(i => Obj("Mission" + i, active: false)).ToArray();
        c.targetArr = new string[6];
        Obj("playerPosi", tag: "playerPosi");
        Trigger(Obj("target0", tag: "target0", position: new Vector3(-80, 0, 0)), 5);
        Trigger(Obj("target1", tag: "target1", position: new Vector3(0, 0, 100)), 5);

        var blood = Prefab(Obj("Blood"));
        var arrow = Obj("Arrow");
        Add<AutoDestroy>(arrow).BloodParticle = blood;
        // The arrow leaves the scene only after its AutoDestroy holds the blood prefab, so
        // SpawnScript instantiates copies that carry it.
        Prefab(arrow);
        // The out argument writes each archer's Spawn_hit object straight into the controller's
        // field.
        c.Boyplayerposition = Archer("BoyArcher", c.arrowCam, arrow, blood, out c.Spawn_hit_boy);
        c.Girlplayerposition = Archer("GirlArcher", c.arrowCam, arrow, blood, out c.Spawn_hit_Girl);

        Add<ControlsTutorial>(c.MissionArray[0]);
        var hint = Obj("Hint", c.MissionArray[0]);
        Add<HintManagement>(hint).message = "Drag to look around, press fire to shoot";
        Trigger(hint, 2);

        // In a row about 20 m ahead of the archer, 4 m apart, each a little further than the last.
        var animals = MissionAnimals[PlayerPrefs.GetInt("Value")].Split(',')
            .SelectMany(group => Enumerable.Repeat(Animal(group.Split(' ')[1]), int.Parse(group.Split(' ')[0]))).ToArray();
        // "Value" must lie in 0..24; unset, it reads 0, which gives "3 BOAR". Animal runs once per
        // group, so a group's copies share one prefab. With 3 animals, x is (i-1)*4, giving -4, 0
        // and 4, and z is 20, 20.5 and 21; "1 BEAR,3 RHINOCEROS" gives x of -6, -2, 2 and 6.
        for (int i = 0; i < animals.Length; i++)
            UnityEngine.Object.Instantiate(animals[i], new Vector3((i - (animals.Length - 1) / 2f) * 4, 0, 20 + i * 0.5f), Quaternion.identity);
    }

    static GameObject Archer(string name, GameObject follow, GameObject arrow, GameObject blood, out GameObject spawnHit)
    {
        var go = Obj(name, tag: "Player", active: false);
        Add<CharacterController>(go).radius = 0.8f;
        var anim = Add<Animator>(go);
        // Action 1 enters AimLoop and 3 enters Shoot; any other value leaves no state. Entering
        // Shoot sends ThrowArrow to the archer's object.
        anim.param = "Action";
        anim.states[1] = "Base Layer.AimLoop";
        anim.states[3] = "Base Layer.Shoot";
        anim.events["Base Layer.Shoot"] = "ThrowArrow";
        var look = Add<MouseLook>(go);
        var archer = Add<ArcherControll>(go);
        look.a_Cntrl = archer;
        archer.anim = anim;
        archer.mosusePosi = look;
        archer.cam_follow = follow;
        archer.BloodParticleObj = blood;
        // The camera is the archer's child and Spawn_hit is the camera's child, so arrows leave
        // from where the camera points.
        archer.cam = Obj("Camera", go);
        Add<Camera>(archer.cam);
        Add<ArcherCam>(archer.cam);
        spawnHit = Obj("Spawn_hit", archer.cam, active: false);
        archer.spawn = Add<SpawnScript>(spawnHit);
        archer.spawn.ArrowPrefab = arrow;
        return go;
    }

    // One prefab a species: a body collider and a head trigger, each with a Rigidbody.
    static GameObject Animal(string species)
    {
        // BOAR becomes "BOAR_1"; every other species gets "_1_" appended, as in "STAG_1_".
        var go = Obj(species == "BOAR" ? "BOAR_1" : species + "_1_", tag: "enemy");
        Add<CharacterController>(go).radius = 1.5f;
        Add<Rigidbody>(go);
        Add<AudioSource>(go);
        var ai = Add<Animal_AI>(go);
        ai.anim = Add<Animator>(go);
        ai.targetBox = new GameObject[2];
        // The head sits 1 up and 1.2 forward of the body, tagged "head".
        var head = Obj("head", go, "head", new Vector3(0, 1, 1.2f));
        Trigger(head, 0.5f);
        Add<Rigidbody>(head);
        // Body and head both leave the scene, so only the Instantiate copies are live animals.
        return Prefab(go);
    }

    static GameObject Obj(string name, GameObject parent = null, string tag = "Untagged", Vector3 position = default, bool active = true)
    {
        var go = new GameObject(name) { tag = tag };
        go.SetActive(active);
        if (parent != null) go.transform.parent = parent.transform;
        // The position is local, so under a parent it is relative to that parent.
        go.transform.localPosition = position;
        return go;
    }

    static void Trigger(GameObject go, float radius)
    {
        var trigger = Add<Collider>(go);
        trigger.isTrigger = true;
        trigger.radius = radius;
    }

    // Kept out of the scene: no Awake or Update, and no Find finds it.
    static GameObject Prefab(GameObject go)
    {
        // GetComponentsInChildren includes go itself, so the root and every descendant leave
        // Engine.objects.
        foreach (var t in go.GetComponentsInChildren<Transform>()) Engine.objects.Remove(t.gameObject);
        return go;
    }

    // Every public Texture, GUIStyle, GUISkin and AudioClip field gets a blank placeholder named after the field.
    static T Add<T>(GameObject go) where T : Component, new()
    {
        var c = go.AddComponent<T>();
        // Only fields still null after AddComponent get a placeholder, so values set by field
        // initializers stay.
        foreach (var f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
            if (f.GetValue(c) == null && new[] { typeof(Texture), typeof(GUIStyle), typeof(GUISkin), typeof(AudioClip) }.Contains(f.FieldType))
            {
                var placeholder = Activator.CreateInstance(f.FieldType);
                // The field's name becomes the placeholder's name, which the screen listing
                // prints: SpawnScript's FireBtn shows as "button FireBtn at 1185 675", the centre
                // of its 150-pixel rect at 1110,600.
                f.FieldType.GetField("name").SetValue(placeholder, f.Name);
                f.SetValue(c, placeholder);
            }
        return c;
    }
}
