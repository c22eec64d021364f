/*
 * Runs the scene from typed commands. Start builds a fresh scene with two root objects and runs
 * one frame. Execute then splits each line into words, and Run picks the action from the first
 * word. Call commands first pass through Blocked, which checks the popup and lock nodes so that
 * presses a player could not make are refused; Call then finds a public method by name and
 * argument count through reflection, and one frame runs. Screen and Find use the same slash paths,
 * so any path that Screen prints can be given back to a command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part of the game: it loads the scene's two root objects, runs frames, and does what
/// the scene's buttons and fields do, through typed commands.
/// </summary>
public class ScenePlayer
{
    /// <summary>
    /// Run returns this text for any first word it does not know, including "help".
    /// </summary>
    public const string Help =
        "screen                         print the texts on screen, with their paths\n" +
        "call <path> <method> [args]    call a public method on a component of that object (a button);\n" +
        "                               refused where the screen blocks it: under the popup while it\n" +
        "                               is shown, on the main screen while its lock is shown, and on a\n" +
        "                               popup button that is not shown\n" +
        "type <path> <text>             type text into an InputField\n" +
        "toggle <path>                  switch a Toggle on or off\n" +
        "run [n]                        let n frames run (1 when left out)\n" +
        "quit                           leave";

    /// <summary>
    /// Set by the quit command, or after any command once Application.quitRequested is true; Main's
    /// read loop stops as soon as it is set.
    /// </summary>
    public bool IsQuit { get; private set; }

    /// <summary>Loads the scene: AdsManager and Game, each woken as it is added, then the first frame.</summary>
    public void Start()
    {
        Engine.NewScene();
        // Clearing the flag here lets a player that has quit be started again with a new scene.
        IsQuit = false;
        new GameObject("AdsManager").AddComponent<AdsManager>();
        new GameObject("Game").AddComponent<Game>();
        Engine.RunFrame();
    }

    public string Execute(string line)
    {
        // Splitting on a null separator array splits on any whitespace, and RemoveEmptyEntries
        // drops the gaps, so a blank or all-space line gives no words and an empty result, which
        // Main does not print.
        string[] words = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return string.Empty;
        }
        string result;
        try
        {
            result = Run(words, line);
        }
        catch (TargetInvocationException e)
        {
            // MethodInfo.Invoke wraps whatever the called game method throws; concatenating the
            // inner exception prints its ToString, which holds its type, message and stack trace.
            result = "error: " + e.InnerException;
        }
        catch (Exception e) when (e is ArgumentException || e is FormatException || e is InvalidOperationException)
        {
            // Only these three exception types become messages; any other type, for example an
            // InvalidCastException from Convert.ChangeType, leaves Execute and ends Main.
            result = "error: " + e.Message;
        }
        // Uses |= so a quit set by the quit command is not cleared when Application.quitRequested
        // is false.
        IsQuit |= Application.quitRequested;
        return result;
    }

    private string Run(string[] words, string line)
    {
        switch (words[0])
        {
            case "screen":
                return Screen();
            case "call":
                string path = Word(words, 1);
                string method = Word(words, 2);
                // The arguments are the single words after the method name, so no argument can
                // contain a space.
                string[] args = words.Skip(3).ToArray();
                // Blocked runs before the target is looked up and before any frame runs, so a
                // refused press changes nothing in the scene.
                string blocked = Blocked(path, method, args);
                if (blocked != null)
                {
                    return "error: " + blocked;
                }
                Call(Find(path), method, args);
                // Only a call that gets past Blocked and returns normally runs this frame.
                Engine.RunFrame();
                return string.Empty;
            case "type":
                // First throws InvalidOperationException when the object has no InputField, and
                // Execute reports that as an error. The text is the remaining words joined by
                // single spaces, so runs of spaces in the typed line collapse to one.
                InputField field = Find(Word(words, 1)).Components.OfType<InputField>().First();
                field.text = string.Join(" ", words.Skip(2));
                return string.Empty;
            case "toggle":
                Toggle toggle = Find(Word(words, 1)).Components.OfType<Toggle>().First();
                toggle.isOn = !toggle.isOn;
                return string.Empty;
            case "run":
                // A word that is not a number makes int.Parse throw FormatException, which is
                // reported as an error; 0 or a negative count runs no frames. The loop stops early
                // once the game asks to quit.
                int frames = words.Length < 2 ? 1 : int.Parse(words[1]);
                for (int i = 0; i < frames && !Application.quitRequested; i++)
                {
                    Engine.RunFrame();
                }
                return string.Empty;
            case "quit":
                IsQuit = true;
                return string.Empty;
            default:
                return Help;
        }
    }

    /// <summary>
    /// Throws ArgumentException, which Execute turns into the "missing argument" message, when the
    /// command has too few words.
    /// </summary>
    private static string Word(string[] words, int index)
    {
        if (words.Length <= index)
        {
            throw new ArgumentException("missing argument; see help");
        }
        return words[index];
    }

    /// <summary>Finds an existing object by its path from a root, such as Game/funcUI.</summary>
    public static GameObject Find(string path)
    {
        // For example, "Game/funcUI/lockNode" finds the root named Game, then its child funcUI,
        // then that object's child lockNode. The walk goes through transforms, so inactive objects
        // are found too.
        string[] names = path.Split('/');
        GameObject go = Engine.Roots.FirstOrDefault(r => r.name == names[0]);
        for (int i = 1; go != null && i < names.Length; i++)
        {
            Transform child = null;
            // The loop stops at the first child with the matching name, so when siblings share a
            // name the earlier one wins.
            for (int c = 0; c < go.transform.childCount && child == null; c++)
            {
                if (go.transform.GetChild(c).name == names[i])
                {
                    child = go.transform.GetChild(c);
                }
            }
            // A missing name sets go to null, which ends the outer loop and leads to the exception
            // below.
            go = child?.gameObject;
        }
        if (go == null)
        {
            throw new ArgumentException("no object " + path);
        }
        return go;
    }

    private static bool IsShown(string path)
    {
        // activeInHierarchy is true only when the object and all of its parents are active. A path
        // that does not exist throws through Find instead of returning false.
        return Find(path).activeInHierarchy;
    }

    private static bool IsUnder(string path, string node)
    {
        // The added slash keeps a sibling such as "Game/popBoxX" from counting as under
        // "Game/popBox".
        return path == node || path.StartsWith(node + "/");
    }

    /// <summary>Where the panel that holds this path stands among Game's children; a later one is drawn above.</summary>
    private static int PanelIndex(string path)
    {
        string[] names = path.Split('/');
        Transform game = Find("Game").transform;
        // Any path that is not under Game, or is just "Game", gets -1. Because -1 is lower than
        // popBox's own index, such paths count as below the popup.
        for (int i = 0; names[0] == "Game" && names.Length > 1 && i < game.childCount; i++)
        {
            if (game.GetChild(i).name == names[1])
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>Why the scene's panels would block this press, or null when a player can make it.</summary>
    private static string Blocked(string path, string method, string[] args)
    {
        if (IsShown("Game/popBox"))
        {
            // A path outside the popup is refused only when its panel comes before popBox among
            // Game's children. For example, with popBox at index 2, a panel at index 4 is drawn
            // above it and stays usable, while a panel at index 1 is refused.
            if (!IsUnder(path, "Game/popBox") && PanelIndex(path) < PanelIndex("Game/popBox"))
            {
                return "the popup is shown; answer it first";
            }
            // For a one-argument BtnClick, the matching button must be shown: "call Game/popBox
            // BtnClick 1" needs Game/popBox/btn1 to be active. If that child does not exist, Find
            // throws a "no object" error. An argument that starts with "-" skips this check.
            if (path == "Game/popBox" && method == "BtnClick" && args.Length == 1 && !args[0].StartsWith("-") && !IsShown("Game/popBox/btn" + args[0]))
            {
                return "the popup has no button " + args[0];
            }
        }
        // The lock check also applies while the popup is hidden.
        if (IsUnder(path, "Game/funcUI") && IsShown("Game/funcUI/lockNode"))
        {
            return "the main screen is locked while the quarter runs";
        }
        return null;
    }

    private static void Call(GameObject go, string method, string[] args)
    {
        foreach (Component component in go.Components)
        {
            // Components are searched in order, and the first one with a public instance method of
            // this name and parameter count is used. Among overloads with the same count,
            // whichever GetMethods returns first is chosen.
            MethodInfo info = component.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
                .FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length);
            if (info != null)
            {
                ParameterInfo[] parameters = info.GetParameters();
                object[] values = new object[args.Length];
                for (int i = 0; i < args.Length; i++)
                {
                    Type type = parameters[i].ParameterType;
                    // Enum parameters accept a member name or a number; every other parameter type
                    // goes through Convert.ChangeType. For example, "1" becomes 1 for an int
                    // parameter.
                    values[i] = type.IsEnum ? Enum.Parse(type, args[i]) : Convert.ChangeType(args[i], type);
                }
                info.Invoke(component, values);
                return;
            }
        }
        throw new ArgumentException("no public method " + method + " with " + args.Length + " argument(s) on " + go.name);
    }

    /// <summary>The texts of active objects, inputs and toggles, each with its path.</summary>
    public static string Screen()
    {
        StringBuilder sb = new StringBuilder();
        foreach (GameObject root in Engine.Roots)
        {
            Print(root, root.name, sb);
        }
        // Removes the trailing newline that every printed entry ends with.
        return sb.ToString().TrimEnd('\n');
    }

    private static void Print(GameObject go, string path, StringBuilder sb)
    {
        // Checks activeSelf, so an inactive object and everything below it is left out, even
        // children that are active themselves.
        if (!go.activeSelf)
        {
            return;
        }
        // The length before this object's entries shows below whether the object printed anything.
        int length = sb.Length;
        foreach (Component component in go.Components)
        {
            // The else-if chain matches each component against one kind only, checked in this
            // order; empty texts print nothing.
            if (component is Text text && text.text != string.Empty)
            {
                // Each continuation line of a multi-line text is indented by four spaces so it
                // stays under its path.
                sb.Append(path).Append(": ").Append(text.text.Replace("\n", "\n    ")).Append('\n');
            }
            else if (component is InputField input)
            {
                sb.Append(path).Append(" [input]: ").Append(input.text).Append('\n');
            }
            else if (component is Toggle toggle)
            {
                sb.Append(path).Append(" [toggle]: ").Append(toggle.isOn ? "on" : "off").Append('\n');
            }
            else if (component is Button button)
            {
                sb.Append(path).Append(button.interactable ? " [button]" : " [button, off]").Append('\n');
            }
        }
        // A visible leaf with nothing printable is still listed, so shown markers such as lock or
        // background nodes appear on screen; an empty object that has children is not listed
        // itself.
        if (sb.Length == length && go.transform.childCount == 0)
        {
            sb.Append(path).Append(" [shown]\n");
        }
        // Children are printed in transform order, with paths built the same way Find reads them.
        for (int i = 0; i < go.transform.childCount; i++)
        {
            GameObject child = go.transform.GetChild(i).gameObject;
            Print(child, path + "/" + child.name, sb);
        }
    }
}
