// The shared test helper: a fresh game or a restart, the server stand-in, scenes loaded through the host's table.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Server;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class TestGame
{
    static GameServer server;

    // A new player on a new device: an empty data folder, no engine objects, no game singletons, no server setting.
    public static string Fresh()
    {
        string dir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", dir);
        Environment.SetEnvironmentVariable("GAME_SERVER_URL", null);
        Restart();
        return dir;
    }

    // The app closed and opened again: the data folder stays, the engine's objects, the game's singletons and its static
    // numbers and flags (ShengMingShuDate's life tree) go.
    public static void Restart()
    {
        Engine.Reset();
        foreach (Type t in Scenes.Game.GetTypes())
            foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                if (!f.IsInitOnly && !f.IsLiteral && f.FieldType.Assembly == Scenes.Game && (f.FieldType.IsAssignableFrom(t) || t.IsAssignableFrom(f.FieldType)) && !t.ContainsGenericParameters)
                    f.SetValue(null, null);
                else if (!f.IsInitOnly && !f.IsLiteral && f.FieldType.IsPrimitive && !t.ContainsGenericParameters)
                    f.SetValue(null, Activator.CreateInstance(f.FieldType));
        Engine.BlankComponents = true;
        SceneManager.sceneLoader = Scenes.Load;
    }

    // The server stand-in on a free port, started once per test run with its own copy of the data files.
    public static string Server()
    {
        server ??= OwnServer();
        Environment.SetEnvironmentVariable("GAME_SERVER_URL", server.Url);
        return server.Url;
    }

    // A server of the caller's own on a free port, with a copy of the shipped data files (changed first by `change`,
    // given that folder), and the setting pointed at it.
    public static GameServer OwnServer(Action<string> change = null)
    {
        string from = Path.Combine(AppContext.BaseDirectory, "ServerData");
        string dir = Path.Combine(Path.GetTempPath(), "game-tests", "server-" + Guid.NewGuid().ToString("N"));
        foreach (string f in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
        {
            string to = Path.Combine(dir, Path.GetRelativePath(from, f));
            Directory.CreateDirectory(Path.GetDirectoryName(to));
            File.Copy(f, to);
        }
        change?.Invoke(dir);
        var own = new GameServer(0, dir);
        own.Start();
        Environment.SetEnvironmentVariable("GAME_SERVER_URL", own.Url);
        return own;
    }

    // A scene loaded as SceneManager.LoadScene does it, and its first frame run.
    public static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Frame();
    }

    public static void Frames(int n) => Engine.Frames(n);

    // Frames until the condition holds, at most n of them at the engine's pace (web replies come in meanwhile).
    public static bool Until(Func<bool> done, int n = 300)
    {
        for (int i = 0; i < n && !done(); i++)
        {
            Engine.Frame();
            System.Threading.Thread.Sleep((int)(Engine.FrameTime * 1000));
        }
        return done();
    }

    // The live script of that type (the scene's one object of that class).
    public static T Live<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectsOfType<T>().FirstOrDefault(o => o.GetType() == typeof(T))
        ?? UnityEngine.Object.FindObjectOfType<T>();

    // A field of a script by name, public or not (what the scene holds in it).
    public static T Field<T>(object script, string name)
    {
        for (Type t = script.GetType(); t != null; t = t.BaseType)
            if (t.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly) is FieldInfo f)
                return (T)f.GetValue(script);
        throw new MissingFieldException(script.GetType().Name, name);
    }
}
