// The player's scenes, by the names that the scripts load them by, with the scripts each holds. The
// scene files are not part of the game's code, so each field that a scene's scripts leave unset gets
// a plain UI object or an asset named after it (array items by field and index).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

static class Scenes
{
    /// <summary>
    /// One builder serves both dress-up scene names. The nine panels are set before wiring, and
    /// Wire fills only null fields, so its two-item default does not replace them.
    /// </summary>
    static readonly Action DressUp = () =>
    {
        Put("GamePlayScript", typeof(GamePlayScript), typeof(GameEndScript)).GetComponent<GamePlayScript>().options_items_panels = (GameObject[])Items(typeof(GameObject), "options_items_panels", 9);
        Put("flashLayer", typeof(OpacityHandler));
        Put("adon_icon", typeof(ScalingScript));
        Scripts(typeof(CanvasInputHandler_GamePlay), typeof(CanvasInputHandler), typeof(TopMenuHandler));
    };

    /// <summary>
    /// Keys must match the names the scripts pass to LoadLevel exactly, space included; each action
    /// builds that scene's objects.
    /// </summary>
    static readonly Dictionary<string, Action> table = new Dictionary<string, Action>
    {
        ["MainMenu"] = () => Scripts(typeof(MainMenuScene), typeof(CanvasInputHandler), typeof(GraphicIgnoreRaycast)),
        ["CharacterSelection"] = () =>
        {
            Scripts(typeof(CharacterSelectionScene), typeof(CanvasInputHandler));
            // Clip gives a length in seconds and an end method: at the fixed 1/60 s step this 1 s
            // clip ends after about 60 frames of play and sends Goto_Scene1 to its object's
            // scripts.
            Clip("CharacterSelectionScene", "CharacterGoBackAnimation", 1, "Goto_Scene1");
        },
        ["CheckupScene"] = () =>
        {
            Scripts(typeof(BodyCheckupSceneScript), typeof(CharacterSettings), typeof(CanvasInputHandler));
            Clip("BodyCheckupSceneScript", "CheckupAnimation", 3, "SceneCompleted");
        },
        ["Scene1"] = () =>
        {
            Put("BodyCleanSceneScript", typeof(BodyCleanSceneScript), typeof(SprayAnimationHandler));
            Clip("BodyCleanSceneScript", "SprayAnimation", 3, "OnAnimationComplete");
            Put("Body", typeof(Collider2D), typeof(CharacterBodyColloisionHandler));
            // Towel needs a Collider2D because 'enter Body Towel' passes the second object's
            // collider to Body's scripts.
            Put("Towel", typeof(Collider2D));
            Scripts(typeof(CharacterSettings), typeof(CanvasInputHandler));
        },
        ["LegSurgeryScene"] = () =>
        {
            Put("LegSurgeryScript", typeof(LegSurgeryScript)).GetComponent<LegSurgeryScript>().ArrowIndicators = (GameObject[])Items(typeof(GameObject), "ArrowIndicators", 3);
            Put("spray", typeof(ScalingScript));
            // Set here, before Load runs Awake, so the script sees false from its first message.
            Put("cotton", typeof(ScalingScript)).GetComponent<ScalingScript>().doScale_byDefault = false;
            Put("injection", typeof(ScalingScript), typeof(InjectionAnimationHandler), typeof(Collider2D)).GetComponent<ScalingScript>().doScale_byDefault = false;
            Clip("injection", "InjectionAnimation", 1, "OnAnimationcomplete");
            Put("legBump", typeof(Collider2D), typeof(LegBumbColloiderHandler));
            Scripts(typeof(CharacterSettings), typeof(CanvasInputHandler));
        },
        ["BoneReplacementScene"] = () =>
        {
            Put("BoneReplacementScript", typeof(BoneReplacementScript));
            Put("spray", typeof(ScalingScript));
            Scripts(typeof(CharacterSettings), typeof(CanvasInputHandler));
        },
        ["Adon Scene"] = DressUp,
        ["DressUpScene"] = DressUp,
    };

    // Objects that the scene shows only when the scripts ask, and layers that start transparent.
    static readonly HashSet<string> hidden = new HashSet<string> { "NextButton", "nextButton", "Thermometer", "Sthetoscope", "HeartMeter", "Spray", "Towel", "HandIndicator", "handIndicator", "progress", "ArrowLegBumb", "ArrowIndicators", "injectionDefault", "flashLayer", "panelsToShowOnGameEnd", "options_items_panels" };
    /// <summary>
    /// Both sets are checked in Obj by field name, so items ArrowIndicators[0] to [2] start hidden
    /// like their field; objects named in this set start with alpha 0.
    /// </summary>
    static readonly HashSet<string> transparent = new HashSet<string> { "BodyDirtCleaner", "FaceDirtCleaner", "creameLayer" };

    // The old scene's objects go; the new one's are made and wired, then Awake runs on every script.
    public static void Load(string name)
    {
        // Destroy marks each old object and its components, then the list is emptied so no lookup
        // finds them.
        GameObject.all.ForEach(Object.Destroy);
        GameObject.all.Clear();
        // Every scene gets the camera with the music script, the click sound and an EventSystem,
        // which becomes current.
        Put("Main Camera", typeof(Camera), typeof(ContinuesBackgroundMusic));
        Put("ClickSoundHandler", typeof(ClickSoundHandler));
        Put("EventSystem", typeof(EventSystem));
        if (table.TryGetValue(name, out Action build)) build();
        else Console.WriteLine("scene " + name + " is not in the player's table: it loads empty");
        HashSet<MonoBehaviour> wired = new HashSet<MonoBehaviour>();
        // Wiring can add scripts when a field's type is a MonoBehaviour, so the list is read again
        // after each one until every script is wired; the set keeps each from being wired twice.
        while (AllScripts().FirstOrDefault(s => !wired.Contains(s)) is MonoBehaviour script)
        {
            wired.Add(script);
            Wire(script);
        }
        // Awake runs only after all fields are filled, on every script, including those on hidden
        // objects.
        AllScripts().ForEach(s => s.Call("Awake"));
    }

    public static GameObject Named(string name) => GameObject.all.FirstOrDefault(o => o.name == name);

    static List<MonoBehaviour> AllScripts() => GameObject.all.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();

    /// <summary>
    /// Each script gets its own object named after its type, the name that 'show' and 'click' use.
    /// </summary>
    static void Scripts(params Type[] types)
    {
        foreach (Type type in types) Put(type.Name, type);
    }

    /// <summary>
    /// Reuses an object of that name, so Clip and later Puts reach the same one; each call still
    /// adds new components.
    /// </summary>
    static GameObject Put(string name, params Type[] types)
    {
        GameObject o = Obj(name);
        foreach (Type type in types) o.AddComponent(type);
        return o;
    }

    static void Clip(string name, string clip, float seconds, string endEvent)
    {
        AnimationState state = Obj(name).animation[clip];
        state.length = seconds;
        state.endEvent = endEvent;
    }

    // The object of that name, or a new plain UI object, each in its own place: RectTransform, Image,
    // Animation and an AudioSource with a clip of its name; buttons and icons carry a Button.
    static GameObject Obj(string name, string field = null)
    {
        GameObject o = Named(name);
        if (o) return o;
        field ??= name;
        o = new GameObject(name);
        // The new object has already joined the list, so with 3 objects before it, it sits at (40,
        // 0, 0); positions do not repeat within a scene.
        o.transform.position = new Vector3(GameObject.all.Count * 10, 0, 0);
        o.AddComponent<Image>().color = new Color(1, 1, 1, transparent.Contains(field) ? 0 : 1);
        o.AddComponent<Animation>();
        o.AddComponent<AudioSource>().clip = new AudioClip { name = name };
        if (new[] { "Button", "button", "Icon", "icon" }.Any(field.EndsWith)) o.AddComponent<Button>();
        // SetActive(true) on the new, already active object sends no OnEnable; a hidden one is
        // just turned off.
        o.SetActive(!hidden.Contains(field));
        return o;
    }

    static Array Items(Type type, string field, int count)
    {
        Array items = Array.CreateInstance(type, count);
        // Items are named field[i], as ArrowIndicators[0], while their look follows the field's
        // name.
        for (int i = 0; i < count; i++) items.SetValue(Make(type, field + "[" + i + "]", field), i);
        return items;
    }

    static void Wire(MonoBehaviour script)
    {
        // Only public instance fields still null; value types never are, and strings and other
        // non-engine types are passed over below.
        foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.GetValue(script) == null))
        {
            Type type = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
            if (!type.IsSubclassOf(typeof(Object))) continue;
            f.SetValue(script, f.FieldType.IsArray ? Items(type, f.Name, 2) : Make(type, f.Name, f.Name));
        }
    }

    // The scripts' own audioSource is the main camera's, the music's.
    static object Make(Type type, string name, string field)
    {
        if (type == typeof(GameObject)) return Obj(name, field);
        if (type == typeof(AudioSource) && name == "audioSource") return Camera.main.audio;
        if (type.IsSubclassOf(typeof(Component)))
        {
            GameObject holder = Obj(name, field);
            // Obj has already given the holder an Image, an Animation and an AudioSource, so an
            // AudioSource field named TowelSound gets that one, whose clip is also named
            // TowelSound, not a second.
            return holder.GetComponent(type) ?? holder.AddComponent(type);
        }
        // Assets such as sprites and clips are made directly and named after the field.
        Object asset = (Object)Activator.CreateInstance(type);
        asset.name = name;
        return asset;
    }
}
