/*
 * Turns the player's typed commands into what Unity's player would do: button presses, slider and
 * wheel drags, tilts, trigger contacts and frames, and prints what the player would see change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Commands
{
    /// <summary>
    /// Trigger contacts in progress, each pair holding the trigger object and the collider inside
    /// it. Touch adds a pair on enter and removes it on exit. Stay sends OnTriggerStay for every
    /// pair left in the list.
    /// </summary>
    static List<KeyValuePair<GameObject, Collider>> contacts = new List<KeyValuePair<GameObject, Collider>>();

    /// <summary>
    /// The culture is set to invariant first so that "0.5" parses the same way in tilt, wait and
    /// Convert. Scenes must be registered before LoadScene can build one. Frame runs last so the
    /// first scene's Start has run before any typed command.
    /// </summary>
    public static void Open(string scene)
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Register();
        // Stay is installed as the engine's physics hook, so stay messages go out whenever the
        // engine calls that hook.
        Engine.physics = Stay;
        Engine.quit = false;
        Engine.LoadScene(scene);
        Frame();
    }

    /// <summary>
    /// Returns false only for "quit" or once Engine.quit is set. Empty lines and lines starting
    /// with # return true and do nothing. Any other command is run between two snapshots, and the
    /// differences between them are printed.
    /// </summary>
    public static bool Run(string line)
    {
        string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#"))
        {
            return true;
        }
        // If a scene loads during the command, the whole object set is replaced. The diff is
        // skipped in that case instead of listing every object as new.
        int scene = Engine.sceneLoads;
        Dictionary<string, string> before = Snapshot();
        string arg = words.Length > 1 ? words[1] : null;
        // Words after the second are joined with single spaces. For example, "click Timer.Add  a
        // b" gives arg "Timer.Add" and extra "a b".
        string extra = words.Length > 2 ? string.Join(" ", words.Skip(2)) : null;
        try
        {
            switch (words[0])
            {
                case "click":
                    Click(arg, extra);
                    Frame();
                    break;
                case "set":
                    Set(arg, extra);
                    Frame();
                    break;
                case "tilt":
                    // Only the x axis of the tilt is set. For example, "tilt -0.5" gives (-0.5, 0,
                    // 0).
                    Input.acceleration = new Vector3(float.Parse(arg), 0, 0);
                    Frame();
                    break;
                case "enter":
                case "exit":
                    Touch(words[0] == "enter", arg, extra);
                    Frame();
                    break;
                case "wait":
                    // Seconds become a rounded frame count, round(seconds / FrameLength). Stepping
                    // stops early once the game quits. A scene load here gets no extra frame,
                    // unlike Frame.
                    for (int i = (int)Math.Round(float.Parse(arg) / Engine.FrameLength); i > 0 && !Engine.quit; i--)
                    {
                        Engine.Step();
                    }
                    break;
                case "show":
                    Show(arg);
                    // show and prefs only print, so they return before the diff.
                    return true;
                case "prefs":
                    foreach (KeyValuePair<string, object> pref in PlayerPrefs.values)
                    {
                        Console.WriteLine(pref.Key + " = " + Format(pref.Value));
                    }
                    return true;
                case "quit":
                    return false;
                default:
                    throw new ArgumentException("unknown command " + words[0]);
            }
        }
        catch (Exception e)
        {
            // Methods called through reflection wrap their exceptions in
            // TargetInvocationException, so the inner message is the game's own. The diff still
            // runs afterwards and shows whatever changed before the throw.
            Console.WriteLine("error: " + (e is TargetInvocationException ? e.InnerException.Message : e.Message));
        }
        if (Engine.sceneLoads == scene)
        {
            Dictionary<string, string> after = Snapshot();
            foreach (KeyValuePair<string, string> state in after)
            {
                string old;
                // A key missing before the command is printed only when it is a Text's text, as
                // with a label on a panel just shown. Other new keys are not printed. Keys that
                // disappear are never listed, because the loop runs over the new snapshot.
                if (!before.TryGetValue(state.Key, out old) && state.Key.EndsWith(".Text.text"))
                {
                    Console.WriteLine(state.Key + ": " + state.Value);
                }
                else if (old != null && old != state.Value)
                {
                    Console.WriteLine(state.Key + ": " + old + " -> " + state.Value);
                }
            }
        }
        // A command that makes the game quit ends the input loop.
        return !Engine.quit;
    }

    // A frame for the input; a scene switched in it gets one more, so its Start has run
    static void Frame()
    {
        int scene = Engine.sceneLoads;
        Engine.Step();
        if (Engine.sceneLoads != scene)
        {
            Engine.Step();
        }
    }

    static Component Find(string typeName)
    {
        // The type is looked up in this assembly by short or full name, and the first match wins.
        Type type = typeof(Commands).Assembly.GetTypes().FirstOrDefault(t => t.Name == typeName || t.FullName == typeName);
        if (type == null)
        {
            throw new ArgumentException("unknown type " + typeName);
        }
        List<Component> found = Engine.objects.SelectMany(go => go.components).Where(c => type.IsInstanceOfType(c)).ToList();
        // An instance on an active object is preferred. An inactive one is still returned when it
        // is the only one, so hidden scripts can be clicked or set.
        Component target = found.FirstOrDefault(c => c.gameObject.activeInHierarchy) ?? found.FirstOrDefault();
        if (target == null)
        {
            throw new ArgumentException("no " + typeName + " in the scene");
        }
        return target;
    }

    public static GameObject FindObject(string name)
    {
        List<GameObject> found = Engine.objects.FindAll(go => go.name == name);
        // Same rule for objects of the same name: the first active one wins, then any.
        GameObject target = found.FirstOrDefault(go => go.activeInHierarchy) ?? found.FirstOrDefault();
        if (target == null)
        {
            throw new ArgumentException("no object " + name);
        }
        return target;
    }

    static void Click(string spec, string arg)
    {
        // The spec splits at its last dot, so names with namespaces work. For example,
        // "EVP.VehicleController.Stop" gives the type "EVP.VehicleController" and the method
        // "Stop".
        int dot = spec.LastIndexOf('.');
        Component target = Find(spec.Substring(0, dot));
        string name = spec.Substring(dot + 1);
        // Only overloads with no parameter, or exactly one when an argument is given, are tried,
        // in Rank order. For "click X.Y abc", int, float and bool fail to convert. GameObject
        // succeeds only if an object named abc exists, and otherwise string is used.
        foreach (MethodInfo method in target.GetType().GetMethods().Where(m => m.Name == name).OrderBy(m => Rank(m)))
        {
            ParameterInfo[] parameters = method.GetParameters();
            if (parameters.Length == (arg == null ? 0 : 1))
            {
                object value = arg == null ? null : Convert(arg, parameters[0].ParameterType);
                // A null value means the conversion failed, so the next overload is tried.
                if (arg == null || value != null)
                {
                    method.Invoke(target, arg == null ? null : new[] { value });
                    return;
                }
            }
        }
        throw new ArgumentException("no " + spec + " that takes " + (arg ?? "nothing"));
    }

    static int Rank(MethodInfo method)
    {
        ParameterInfo[] parameters = method.GetParameters();
        // Types outside this list get -1 and so are tried before int.
        return parameters.Length == 0 ? 0 : Array.IndexOf(new[] { typeof(int), typeof(float), typeof(bool), typeof(GameObject), typeof(string) }, parameters[0].ParameterType);
    }

    static object Convert(string text, Type type)
    {
        if (type == typeof(GameObject))
        {
            // The first object with that name is used, active or not. A missing name gives null,
            // which makes Click skip the overload.
            return Engine.objects.Find(go => go.name == text);
        }
        try
        {
            // Only a FormatException is turned into null. Overflow or cast errors propagate to Run
            // and print as an error.
            return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
        catch (FormatException)
        {
            return null;
        }
    }

    static void Set(string path, string value)
    {
        // A path is a type name followed by members. For example, "set GeneralModel.Parking.value
        // 0.5" finds GeneralModel, reads its Parking, and sets value on that object to 0.5f after
        // converting to the member's type.
        string[] names = path.Split('.');
        object target = Find(names[0]);
        for (int i = 1; i < names.Length; i++)
        {
            // GetMember finds only public members. The first one with the name is used.
            MemberInfo member = target.GetType().GetMember(names[i]).FirstOrDefault();
            if (member == null)
            {
                throw new ArgumentException("no member " + names[i] + " in " + target.GetType().Name);
            }
            FieldInfo field = member as FieldInfo;
            PropertyInfo property = member as PropertyInfo;
            Type type = field != null ? field.FieldType : property.PropertyType;
            if (i < names.Length - 1)
            {
                // Intermediate members are read and walked into, and only the last member is
                // written.
                target = field != null ? field.GetValue(target) : property.GetValue(target);
            }
            else if (field != null)
            {
                field.SetValue(target, Convert(value, type));
            }
            else
            {
                property.SetValue(target, Convert(value, type));
            }
        }
    }

    // The bus, or a collider with the tag, enters or leaves the trigger
    static void Touch(bool enter, string triggerName, string tag)
    {
        // FindObject picks an inactive trigger only when no active object has the name, and such a
        // trigger is then rejected.
        GameObject trigger = FindObject(triggerName);
        if (!trigger.activeInHierarchy)
        {
            throw new ArgumentException(triggerName + " is not in play"); // Unity sends no contact to an inactive trigger
        }
        // With no tag, the first active Player-tagged object with a Collider is used, which is
        // whichever bus is in play. With a tag, an object named after the tag is used. For
        // example, "enter Level0Danger traffic" uses "trafficCollider".
        GameObject other = tag == null
            ? Engine.objects.Find(go => go.tag == "Player" && go.activeInHierarchy && go.GetComponent<Collider>() != null)
            : Engine.objects.Find(go => go.name == tag + "Collider");
        if (other == null && tag == null)
        {
            throw new ArgumentException("no bus in the scene");
        }
        if (other == null)
        {
            // The tagged collider is made on first use and found by name afterwards, so the
            // matching exit uses the same collider.
            other = new GameObject(tag + "Collider");
            other.tag = tag;
            other.AddComponent<Collider>();
        }
        KeyValuePair<GameObject, Collider> contact = new KeyValuePair<GameObject, Collider>(trigger, other.GetComponent<Collider>());
        // The message goes out before the contact list changes.
        Send(trigger, enter ? "OnTriggerEnter" : "OnTriggerExit", contact.Value);
        // Removing before adding keeps one entry per trigger and collider pair, even after
        // repeated enters.
        contacts.Remove(contact);
        if (enter)
        {
            contacts.Add(contact);
        }
    }

    static void Stay()
    {
        // Contacts whose trigger was hidden or whose collider was destroyed are dropped without an
        // exit message.
        contacts.RemoveAll(c => !c.Key.activeInHierarchy || c.Value.destroyed);
        foreach (KeyValuePair<GameObject, Collider> contact in contacts.ToArray())
        {
            Send(contact.Key, "OnTriggerStay", contact.Value);
        }
    }

    static void Send(GameObject trigger, string message, Collider other)
    {
        // A copy is iterated, so a handler that adds or removes components does not disturb the
        // loop. Every MonoBehaviour on the trigger gets the message.
        foreach (Component c in trigger.components.ToArray())
        {
            if (c is MonoBehaviour)
            {
                Engine.Message(c, message, other);
            }
        }
    }

    static void Show(string name)
    {
        if (name == null)
        {
            // With no name, a summary of the scene and the names of all active objects is printed.
            Console.WriteLine("scene: " + Engine.sceneName + ", timeScale: " + Format(Time.timeScale) + ", skybox: " + Format(RenderSettings.skybox));
            Console.WriteLine("active: " + string.Join(", ", Engine.objects.Where(go => go.activeInHierarchy).Select(go => go.name)));
            return;
        }
        GameObject target = FindObject(name);
        // "shown" and "hidden" come from the object's own flag, not from its parents. Unlike
        // Snapshot, Transform is listed here too.
        Console.WriteLine(target.name + (target.activeSelf ? " (shown)" : " (hidden)") + (target.transform.parent != null ? " in " + target.transform.parent.name : ""));
        foreach (Component c in target.components)
        {
            Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", State(c).Select(s => s.Key + " " + s.Value)));
        }
    }

    // What a player sees: each object shown or hidden, and the state of what is on screen; moves
    // and turns are left to show
    static Dictionary<string, string> Snapshot()
    {
        Dictionary<string, string> state = new Dictionary<string, string>();
        state["timeScale"] = Format(Time.timeScale);
        state["skybox"] = Format(RenderSettings.skybox);
        foreach (GameObject go in Engine.objects)
        {
            // Keys are bare object names, so a later object with the same name overwrites an
            // earlier one.
            state[go.name] = go.activeSelf ? "shown" : "hidden";
            // Components of inactive objects are left out, so hiding an object prints only its
            // "shown -> hidden" change.
            if (go.activeInHierarchy)
            {
                foreach (Component c in go.components.Where(c => !(c is Transform)))
                {
                    foreach (KeyValuePair<string, string> member in State(c))
                    {
                        state[go.name + "." + c.GetType().Name + "." + member.Key] = member.Value;
                    }
                }
            }
        }
        return state;
    }

    static IEnumerable<KeyValuePair<string, string>> State(object target, string prefix = "")
    {
        BindingFlags flags = BindingFlags.Public | BindingFlags.Instance;
        // Public instance fields and non-indexed properties are collected. Members declared on
        // UnityEngine.Object, Component or GameElements are left out.
        IEnumerable<MemberInfo> members = target.GetType().GetFields(flags).Cast<MemberInfo>()
            .Concat(target.GetType().GetProperties(flags).Where(p => p.GetIndexParameters().Length == 0))
            .Where(m => m.DeclaringType != typeof(UnityEngine.Object) && m.DeclaringType != typeof(Component) && m.DeclaringType != typeof(GameElements));
        foreach (MemberInfo member in members)
        {
            FieldInfo field = member as FieldInfo;
            object value = field != null ? field.GetValue(target) : ((PropertyInfo)member).GetValue(target);
            string text = Format(value);
            if (text != null)
            {
                yield return new KeyValuePair<string, string>(prefix + member.Name, text);
            }
            else if (value != null && !(value is IEnumerable))
            {
                foreach (KeyValuePair<string, string> inner in State(value, prefix + member.Name + "."))
                {
                    yield return inner;
                }
            }
        }
    }

    static string Format(object value)
    {
        if (value == null || value is UnityEngine.Object)
        {
            // Unity objects print as their name, so an asset field shows, for example,
            // "DaySkybox".
            return value == null ? "none" : ((UnityEngine.Object)value).name;
        }
        if (value is float)
        {
            // At most three decimals are printed: 2f gives "2" and 1.23456f gives "1.235".
            return ((float)value).ToString("0.###", CultureInfo.InvariantCulture);
        }
        if (value is string)
        {
            return "\"" + value + "\"";
        }
        // Null here means the value cannot be printed. That is the case for collections and for
        // types whose ToString is not declared on the type itself, unless they are primitive or
        // enum. State then walks into such a value or drops it.
        if (value is IEnumerable || value.GetType().GetMethod("ToString", Type.EmptyTypes).DeclaringType != value.GetType() && !value.GetType().IsPrimitive && !value.GetType().IsEnum)
        {
            return null;
        }
        return System.Convert.ToString(value, CultureInfo.InvariantCulture);
    }
}
