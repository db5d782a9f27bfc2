// The example host's player: runs the commands listed under Input in README.md, one a line, against the running scene,
// and after each prints the Texts that changed on the screen as "path: text".
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class Host
{
    public const float FrameSeconds = 0.1f;
    const BindingFlags AnyMethod = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

    readonly TextWriter output;
    // What each Text showed at the last print.
    readonly Dictionary<Text, string> shown = new Dictionary<Text, string>();

    public Host(TextWriter output)
    {
        this.output = output;
    }

    // Runs every line of the input, until it ends or the game quits.
    public void Run(TextReader input)
    {
        string line;
        while (!Application.quitCalled && (line = input.ReadLine()) != null)
        {
            Execute(line);
        }
    }

    public void Execute(string line)
    {
        line = line.Trim();
        if (line.Length == 0)
        {
            return;
        }
        if (line.StartsWith("#"))
        {
            output.WriteLine(line);
            return;
        }
        output.WriteLine("> " + line);
        string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words[0])
            {
                case "click":
                    Click(Find(words[1]), words[2], words.Skip(3).ToArray());
                    Frame();
                    break;
                case "wait":
                    // What shows only for a while (a speech bubble, a line of an event) prints as it comes.
                    for (int i = (int)Math.Round(Number(words[1]) / FrameSeconds); i > 0; i--)
                    {
                        Frame();
                        Print(false);
                    }
                    break;
                case "key":
                    Input.SetKeyDown(words[1]);
                    Frame();
                    break;
                case "wheel":
                    Input.SetAxis("Mouse ScrollWheel", Number(words[1]));
                    Frame();
                    break;
                case "drag":
                    Drag(Find(words[1]).gameObject, Number(words[2]));
                    Frame();
                    break;
                case "mouse":
                    Mouse(Find(words[1]).gameObject, words);
                    break;
                case "type":
                    TypeText(line.Substring(4).Trim());
                    Frame();
                    break;
                case "screen":
                    Print(true);
                    return;
                default:
                    throw new ArgumentException("unknown command " + words[0]);
            }
        }
        catch (IndexOutOfRangeException)
        {
            output.WriteLine("? too few words for " + words[0]);
        }
        catch (Exception e)
        {
            // A command that cannot be done (game code that throws is reported as the engine does).
            output.WriteLine("? " + e.Message);
        }
        Print(false);
    }

    // One frame of the game.
    public void Frame()
    {
        Engine.RunFrame(FrameSeconds);
    }

    // Prints the Texts that changed since the last print, and the windows that closed.
    public void PrintChanges()
    {
        Print(false);
    }

    // "Component#n": the n-th active instance (creation order, from 0) of the component type of that name.
    Component Find(string target)
    {
        string[] parts = target.Split('#');
        System.Type type = ComponentType(parts[0]);
        int n = parts.Length > 1 ? int.Parse(parts[1]) : 0;
        Object[] found = Object.FindObjectsOfType(type);
        if (n >= found.Length)
        {
            throw new ArgumentException("no active " + target + " (" + found.Length + " active)");
        }
        return (Component)found[n];
    }

    static System.Type ComponentType(string name)
    {
        foreach (Assembly assembly in new[] { typeof(AF).Assembly, typeof(Component).Assembly })
        {
            foreach (System.Type type in assembly.GetTypes())
            {
                if (type.Name == name && typeof(Component).IsAssignableFrom(type))
                {
                    return type;
                }
            }
        }
        throw new ArgumentException("no component type " + name);
    }

    // Calls the method (public or private) with the words converted to its parameter types.
    void Click(Component target, string method, string[] words)
    {
        int count = words.Length;
        MethodInfo found = null;
        for (System.Type t = target.GetType(); t != null && found == null; t = t.BaseType)
        {
            foreach (MethodInfo m in t.GetMethods(AnyMethod))
            {
                if (m.Name == method && m.GetParameters().Length == count)
                {
                    found = m;
                }
            }
        }
        if (found == null)
        {
            throw new ArgumentException(target.GetType().Name + " has no method " + method + " of " + count + " arguments");
        }
        ParameterInfo[] parameters = found.GetParameters();
        object[] args = new object[count];
        for (int i = 0; i < count; i++)
        {
            args[i] = Convert.ChangeType(words[i], parameters[i].ParameterType, CultureInfo.InvariantCulture);
        }
        Call(() =>
        {
            IEnumerator routine = found.Invoke(target, args) as IEnumerator;
            if (routine != null)
            {
                ((MonoBehaviour)target).StartCoroutine(routine);
            }
        });
    }

    // A drag of dy pixels over the object, to every drag handler on it.
    void Drag(GameObject go, float dy)
    {
        Vector2 from = go.transform.position;
        PointerEventData begin = new PointerEventData { position = from, pressPosition = from };
        PointerEventData moved = new PointerEventData { position = from + new Vector2(0, dy), pressPosition = from, delta = new Vector2(0, dy) };
        Call(() =>
        {
            foreach (IBeginDragHandler handler in go.GetComponents<IBeginDragHandler>())
            {
                handler.OnBeginDrag(begin);
            }
            foreach (IDragHandler handler in go.GetComponents<IDragHandler>())
            {
                handler.OnDrag(moved);
            }
            foreach (IEndDragHandler handler in go.GetComponents<IEndDragHandler>())
            {
                handler.OnEndDrag(moved);
            }
        });
    }

    // Presses the mouse on the object, moves it to (x, y) or onto another object ("Component#n"), releases.
    void Mouse(GameObject go, string[] words)
    {
        Vector3 to = words.Length > 3
            ? new Vector3(Number(words[2]), Number(words[3]), 0)
            : Find(words[2]).transform.position;
        Input.mousePosition = go.transform.position;
        Send(go, "OnMouseDown");
        Frame();
        Input.mousePosition = to;
        Send(go, "OnMouseDrag");
        Frame();
        Send(go, "OnMouseUp");
        Frame();
    }

    // Unity's mouse messages go to every behaviour on the object.
    void Send(GameObject go, string message)
    {
        foreach (MonoBehaviour behaviour in go.GetComponents<MonoBehaviour>())
        {
            for (System.Type t = behaviour.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(message, AnyMethod, null, System.Type.EmptyTypes, null);
                if (m != null)
                {
                    Call(() => m.Invoke(behaviour, null));
                    break;
                }
            }
        }
    }

    void TypeText(string text)
    {
        InputField field = Object.FindObjectOfType<InputField>();
        if (field == null)
        {
            throw new ArgumentException("no active InputField");
        }
        if (!field.interactable)
        {
            throw new ArgumentException("the input field cannot be used now");
        }
        field.text = text;
    }

    // Game code that throws is reported as the engine reports it, and the run goes on.
    static void Call(Action action)
    {
        try
        {
            action();
        }
        catch (TargetInvocationException e)
        {
            Report(e.InnerException ?? e);
        }
        catch (Exception e)
        {
            Report(e);
        }
    }

    static void Report(Exception e)
    {
        Engine.Exceptions.Add(e);
        Debug.LogException(e);
    }

    static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    // ---- The screen ----

    // Every Text on the screen (all) or those that changed: "path:" alone when one went blank, and
    // "path [closed]" for each window that closed.
    void Print(bool all)
    {
        Dictionary<Text, string> now = new Dictionary<Text, string>();
        foreach (Text text in Object.FindObjectsOfType<Text>())
        {
            if (OnScreen(text))
            {
                string line = Path(text.transform) + ": " + text.text.Replace("\n", " | ") + Off(text);
                string before;
                if (all || !shown.TryGetValue(text, out before) || before != line)
                {
                    output.WriteLine(line);
                }
                now[text] = line;
            }
        }
        List<GameObject> closed = new List<GameObject>();
        foreach (Text text in shown.Keys)
        {
            if (!all && !now.ContainsKey(text))
            {
                GameObject window = HiddenAncestor(text.transform);
                if (window == null && text != null && text.isActiveAndEnabled && InScreen(text))
                {
                    output.WriteLine(Path(text.transform) + ":");
                }
                else if (window != null && !closed.Contains(window))
                {
                    closed.Add(window);
                    output.WriteLine(Path(window.transform) + " [closed]");
                }
            }
        }
        shown.Clear();
        foreach (KeyValuePair<Text, string> pair in now)
        {
            shown.Add(pair.Key, pair.Value);
        }
    }

    // Shown and readable, inside the 480 x 320 screen around the origin (the adventure page and
    // scrolled-away rows are outside it).
    static bool OnScreen(Text text)
    {
        return text.isActiveAndEnabled && text.color.a > 0 && text.text.Length > 0 && InScreen(text);
    }

    static bool InScreen(Text text)
    {
        Vector3 at = text.transform.position;
        return Math.Abs(at.x) <= Screen.width / 2 && Math.Abs(at.y) <= Screen.height / 2;
    }

    // " [off]" when the Text belongs to a button (or input field) that cannot be used now.
    static string Off(Text text)
    {
        Selectable selectable = text.GetComponentInParent<Selectable>();
        return selectable != null && !selectable.interactable ? " [off]" : "";
    }

    // The outermost live object that was switched off above the Text (which may have been destroyed), if any.
    static GameObject HiddenAncestor(Transform t)
    {
        GameObject hidden = null;
        for (; (object)t != null; t = t.parent)
        {
            if (t != null && !t.gameObject.activeSelf)
            {
                hidden = t.gameObject;
            }
        }
        return hidden;
    }

    // The object names from the root joined by '/'; a name that several siblings share gets its place, "Row[2]".
    static string Path(Transform t)
    {
        string name = t.name;
        if (t.parent != null)
        {
            int same = 0;
            int place = 0;
            foreach (Transform sibling in t.parent)
            {
                if (sibling == t)
                {
                    place = same;
                }
                if (sibling.name == t.name)
                {
                    same++;
                }
            }
            if (same > 1)
            {
                name += "[" + place + "]";
            }
            return Path(t.parent) + "/" + name;
        }
        return name;
    }
}
