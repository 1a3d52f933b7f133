// The start: does the engine's part at launch (see README): the server stand-in, the boot scene, the player's typed input.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Server;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        int port = int.Parse(Environment.GetEnvironmentVariable("GAME_SERVER_PORT") ?? "5170");
        using var server = new GameServer(port);
        server.Start();
        Environment.SetEnvironmentVariable("GAME_SERVER_URL", server.Url);
        if (Environment.GetEnvironmentVariable("GAME_DATA_DIR") == null)
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", Path.Combine(Directory.GetCurrentDirectory(), "GameData"));
        Engine.Reset();
        Start(Console.Out);
        Run(Console.In, Console.Out, Console.IsInputRedirected);
    }

    // The launch: the scene loading goes through the host's table, and the boot scene loads on the first frame.
    public static void Start(TextWriter output)
    {
        Engine.BlankComponents = true;
        SceneManager.sceneLoader = name =>
        {
            output.WriteLine("== scene " + name);
            Scenes.Load(name);
        };
        SceneManager.LoadScene("Level");
        Engine.Frame();
    }

    // The player's typed lines, until "quit", the end of the input or the game's own quit; no input at all runs a few
    // seconds of frames. Then the app quits as the engine quits it (OnApplicationQuit), unless the game has quit already.
    public static void Run(TextReader input, TextWriter output, bool echo)
    {
        string line = input.ReadLine();
        if (line == null)
        {
            Frames(150);
            Screen(output);
        }
        for (; line != null && line.Trim() != "quit" && !Engine.Ended; line = input.ReadLine())
        {
            string[] w = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0 || w[0].StartsWith("#")) continue;
            if (echo) output.WriteLine("> " + line.Trim());
            try
            {
                if (w[0] == "frames") Frames(int.Parse(w[1]));
                else if (w[0] == "screen") Screen(output);
                else if (w[0] == "click") Click(w[1], w.Length > 2 ? w[2] : null);
                else if (w[0] == "type") Type(w[1], w.Length > 2 ? w[2] : "");
                else if (w[0] == "touch" || w[0] == "leave") Touch(w[1], w[2], w[0] == "touch");
                else if (w[0] == "press") Input.Press(Enum.Parse<KeyCode>(w[1]));
                else output.WriteLine("? click Class.Method [argument] | type Class.field[i] text | touch/leave Class Tag-or-object | press Mouse0/Escape | frames N | screen | quit");
            }
            catch (Exception e) { output.WriteLine("? " + e.Message); }
        }
        if (!Engine.Ended) Engine.Quit();
    }

    // Frames at the engine's pace, so that the server's replies come in as they would.
    static void Frames(int n)
    {
        for (int i = 0; i < n && !Engine.Ended; i++)
        {
            Engine.Frame();
            System.Threading.Thread.Sleep((int)(Engine.FrameTime * 1000));
        }
    }

    // What the screen says: the active scene and the text of every active Text.
    static void Screen(TextWriter output)
    {
        output.WriteLine("-- " + SceneManager.GetActiveScene().name);
        foreach (Text t in UnityEngine.Object.FindObjectsOfType<Text>())
            if (!string.IsNullOrEmpty(t.text))
                output.WriteLine("   " + (t.name.Contains('.') || t.transform.parent == null ? "" : t.transform.parent.name + "/") + t.name + ": " + t.text.Replace("\n", " / "));
    }

    // Handlers that the store or a redeem code calls, never a button: no typed line reaches them.
    static readonly string[] NotButtons = {
        "zhiFuChengGong", "zhiFuShiJieShu", "zhiFuHuangJinShu", "ZhiFuChongWu", "ZhiFu10GeChongWu", "TongGuan", "SuiJiChongWu",
        "JinHuaShi_", "ZiYuan_", "MiMiDaiMa", "ZhuangBeiMiMi", "JingYan", "SuiJiXianLiangChongWu", "TeShuChongWu" };

    // A tap on a button wired in the scene: a public handler with at most one argument, or a Button of the script.
    static void Click(string target, string argument)
    {
        var (script, member) = Live(target);
        if (Member(script, member) is Button button)
        {
            if (button.interactable && button.gameObject.activeInHierarchy) Play(() => button.onClick.Invoke());
            return;
        }
        // A pointer handler (OnPointerDown/Up/Exit: a finger goes down on, up from or off the object) takes a blank event.
        MethodInfo m = script.GetType().GetMethods().FirstOrDefault(x => x.Name == member && x.GetParameters().Length == (argument == null ? 0 : 1))
            ?? script.GetType().GetMethods().FirstOrDefault(x => x.Name == member && argument == null && x.GetParameters().Length == 1 && x.GetParameters()[0].ParameterType == typeof(PointerEventData))
            ?? throw new ArgumentException("no handler " + target + (argument == null ? "()" : "(argument)"));
        if (m.ReturnType != typeof(void) || NotButtons.Any(n => member.StartsWith(n, StringComparison.Ordinal)))
            throw new ArgumentException(target + " is no button's handler");
        object[] args = argument != null ? new[] { Argument(m.GetParameters()[0].ParameterType, argument) } : m.GetParameters().Length == 1 ? new object[] { new PointerEventData() } : null;
        Play(() => m.Invoke(script, args));
    }

    // The game's code runs as the engine runs a button's: an exception is logged and the game goes on.
    static void Play(Action a)
    {
        try { a(); }
        catch (Exception e) { Debug.LogException(e is TargetInvocationException t ? t.InnerException : e); }
    }

    static object Argument(Type type, string text)
    {
        if (type == typeof(GameObject)) return Scenes.Object(text) ?? throw new ArgumentException("no object " + text);
        if (typeof(Component).IsAssignableFrom(type)) return Scenes.Object(text)?.GetComponent(type) ?? throw new ArgumentException("no " + type.Name + " " + text);
        return Convert.ChangeType(text, type, System.Globalization.CultureInfo.InvariantCulture);
    }

    // The player types into an InputField, or ticks a Toggle on/off; "$Class.field" types what that Text shows.
    static void Type(string target, string text)
    {
        var (script, member) = Live(target);
        if (text.StartsWith("$"))
        {
            var (s, f) = Live(text.Substring(1));
            text = ((Text)Member(s, f)).text;
        }
        object field = Member(script, member);
        if (field is InputField input) Play(() => input.text = text);
        else if (field is Toggle toggle) Play(() => toggle.isOn = text == "on");
        else throw new ArgumentException(target + " is no InputField or Toggle");
    }

    // The player drags the map so that an object (the first live one of that tag, or the object of that name) comes onto the
    // live script's object (touch) or off it (leave), e.g. the cave's reticle: touch MoShiKu_Player GuaiWu.
    static void Touch(string target, string other, bool enter)
    {
        GameObject go = GameObject.FindWithTag(other) ?? Scenes.Object(other) ?? throw new ArgumentException("no object " + other);
        Scenes.Touch(Live(target).Item1.gameObject, go, enter);
    }

    // The live script of that class (that class itself before its subclasses), and the member named after the dot.
    static (MonoBehaviour, string) Live(string target)
    {
        // "Class#n": the n-th live one (from 0, in the order they were made).
        string[] p = target.Split('.', 2), c = p[0].Split('#');
        Type type = Scenes.Class(c[0]) ?? throw new ArgumentException("no class " + c[0]);
        var live = UnityEngine.Object.FindObjectsOfType(type).Cast<MonoBehaviour>().OrderBy(b => b.GetType() == type ? 0 : 1);
        return (live.Skip(c.Length > 1 ? int.Parse(c[1]) : 0).FirstOrDefault() ?? throw new ArgumentException("no live " + p[0]), p.Length > 1 ? p[1] : "");
    }

    // "field[i]": that element of an array field.
    static object Member(object script, string name)
    {
        if (name.EndsWith("]")) return ((Array)Member(script, name.Split('[')[0])).GetValue(int.Parse(name.Split('[')[1].TrimEnd(']')));
        for (Type t = script.GetType(); t != null; t = t.BaseType)
            if (t.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly) is FieldInfo f)
                return f.GetValue(script);
        return null;
    }
}
