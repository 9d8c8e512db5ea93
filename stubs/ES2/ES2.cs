// Stand-in for the save add-on: values kept by key in one file (ES2.json) in the user data folder,
// written on each save. Sprites are kept by name and come back as the sprite of that name.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;

public static class ES2
{
    static string loadedFrom;
    static Dictionary<string, List<string>> values;

    // A new world is a restart of the program: the next use reads the file again.
    static ES2() { EngineHost.WorldReset += () => loadedFrom = null; }

    static string FilePath { get { return Path.Combine(Application.persistentDataPath, "ES2.json"); } }

    static Dictionary<string, List<string>> Values
    {
        get
        {
            string file = FilePath;
            if (file != loadedFrom)
            {
                loadedFrom = file;
                values = File.Exists(file)
                    ? JsonSerializer.Deserialize<Dictionary<string, List<string>>>(File.ReadAllText(file))
                    : new Dictionary<string, List<string>>();
            }
            return values;
        }
    }

    static void Write()
    {
        File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
    }

    static string ToText(object value)
    {
        if (value is UnityEngine.Object) return ((UnityEngine.Object)value) ? ((UnityEngine.Object)value).name : null;
        return Convert.ToString(value, CultureInfo.InvariantCulture);
    }

    static T FromText<T>(string text)
    {
        if (typeof(UnityEngine.Object).IsAssignableFrom(typeof(T)))
            return text == null ? default(T) : (T)(object)(Resources.Load<Sprite>(text) ?? new Sprite { name = text });
        return (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);
    }

    public static void Save<T>(T value, string key)
    {
        Values[key] = new List<string> { ToText(value) };
        Write();
    }

    public static void Save<T>(List<T> value, string key)
    {
        Values[key] = value.Select(v => ToText(v)).ToList();
        Write();
    }

    public static T Load<T>(string key)
    {
        List<string> v;
        if (!Values.TryGetValue(key, out v)) throw new KeyNotFoundException("ES2: no value saved under '" + key + "'");
        return FromText<T>(v[0]);
    }

    public static List<T> LoadList<T>(string key)
    {
        List<string> v;
        if (!Values.TryGetValue(key, out v)) throw new KeyNotFoundException("ES2: no value saved under '" + key + "'");
        return v.Select(FromText<T>).ToList();
    }

    public static bool Exists(string key) { return Values.ContainsKey(key); }

    public static void Delete(string key)
    {
        if (Values.Remove(key)) Write();
    }
}
