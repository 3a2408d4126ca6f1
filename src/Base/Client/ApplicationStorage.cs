using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace Base.Client
{
    internal class ApplicationStorage
    {
        static string _appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
        static string _dir = Path.Combine(_appData, "valtalia");
        static string _storage = Path.Combine(_dir, "storage.json");

        public static T? Get<T>(string key)
        {
            Dictionary<string, object> dictionary = GetObject();
            if (dictionary.TryGetValue(key, out var value) && value != null)
            {
                // Values loaded from the file deserialize as JsonElement, so the cast holds only
                // for keys read back from disk; a stored JSON null reads back as null.
                JsonElement json = (JsonElement)value;
                // A missing key or a stored null returns default, which cannot be told apart from
                // a stored default value.
                return JsonSerializer.Deserialize<T>(json.GetRawText());
            }
            return default;
        }

        public static void Set<T>(string key, T value)
        {
            // Every Set reads the whole file and rewrites it; concurrent writers can overwrite
            // each other's keys.
            Dictionary<string, object> obj = GetObject();
            // A null value is stored as JSON null.
            obj[key] = value!;
            SetObject(obj);
        }

        static Dictionary<string, object> GetObject()
        {
            if (!Directory.Exists(_dir))
                Directory.CreateDirectory(_dir);

            if (!File.Exists(_storage))
                return new Dictionary<string, object>();
            // An empty or malformed file makes Deserialize throw.
            return JsonSerializer.Deserialize<Dictionary<string, object>>(File.ReadAllText(_storage))!;
        }

        static void SetObject(Dictionary<string, object> dictionary)
        {
            if (!Directory.Exists(_dir))
                Directory.CreateDirectory(_dir);

            File.WriteAllText(_storage, JsonSerializer.Serialize(dictionary));
        }
    }
}
