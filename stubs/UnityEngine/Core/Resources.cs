// Stands in for the Unity engine: Resources (TextAssets from the Resources folder beside the build, blank placeholders otherwise), TextAsset and Sprite.
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;

namespace UnityEngine
{
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(TextAsset)) return (T)(Object)LoadText(path);
            string name = Path.GetFileName(path);
            if (typeof(T) == typeof(GameObject)) return (T)(Object)Engine.Prefab(name);
            if (typeof(Component).IsAssignableFrom(typeof(T))) return (T)(Object)Engine.Prefab(name).AddComponent(typeof(T));
            // Other types come back as a new blank object named after the last path part, never
            // null, whereas Unity's Resources.Load gives null when nothing is at the path.
            Object o;
            try { o = (Object)Activator.CreateInstance(typeof(T), true); }
            catch (MissingMethodException) { o = (Object)RuntimeHelpers.GetUninitializedObject(typeof(T)); }
            o.name = name;
            return (T)o;
        }

        static TextAsset LoadText(string path)
        {
            string full = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            string dir = Path.GetDirectoryName(full), stem = Path.GetFileName(full);
            if (!Directory.Exists(dir)) return null;
            foreach (string f in Directory.GetFiles(dir, stem + ".*"))
                if (Path.GetFileNameWithoutExtension(f) == stem)
                    return new TextAsset(File.ReadAllBytes(f)) { name = stem };
            return null;
        }
    }

    public class TextAsset : Object
    {
        readonly byte[] data;
        public TextAsset() : this("") { }
        public TextAsset(string text) { data = Encoding.UTF8.GetBytes(text); }
        internal TextAsset(byte[] bytes) { data = bytes; }
        public string text
        {
            get
            {
                int skip = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(data, skip, data.Length - skip);
            }
        }
        public override string ToString() => text;
    }

    /// <summary>A placeholder: nothing is drawn. (partial: the UI stand-in adds members.)</summary>
    public partial class Sprite : Object { }
}
