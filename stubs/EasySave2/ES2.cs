// Stands in for Easy Save 2 (ES2): each key's value kept as JSON in its own file under Application.persistentDataPath/ES2.
using System;
using System.IO;
using System.Text;
using System.Text.Json;
using UnityEngine;

public static class ES2
{
    private static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

    private static string Folder { get { return Path.Combine(Application.persistentDataPath, "ES2"); } }

    // Keys may hold any characters, so the file is named after the key's UTF-8 bytes in hex.
    private static string FilePath(string key) { return Path.Combine(Folder, Convert.ToHexString(Encoding.UTF8.GetBytes(key)) + ".json"); }

    public static void Save<T>(T param, string identifier)
    {
        Directory.CreateDirectory(Folder);
        File.WriteAllText(FilePath(identifier), JsonSerializer.Serialize(param, options));
    }

    public static T Load<T>(string identifier) { return JsonSerializer.Deserialize<T>(File.ReadAllText(FilePath(identifier)), options); }
    public static T[] LoadArray<T>(string identifier) { return Load<T[]>(identifier); }
    public static bool Exists(string identifier) { return File.Exists(FilePath(identifier)); }
    public static void Delete(string identifier) { File.Delete(FilePath(identifier)); }

    public static void DeleteDefaultFolder()
    {
        if (Directory.Exists(Folder)) Directory.Delete(Folder, true);
    }
}
