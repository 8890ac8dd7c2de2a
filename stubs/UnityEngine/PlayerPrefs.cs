// Stand-in for Unity's PlayerPrefs: only what src/ uses. The values are kept in
// playerprefs.json under Application.persistentDataPath, read when first needed and written on
// each set.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private sealed class Store
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
        }

        private static Store store;
        private static string storePath;

        // The file is read again if the host has moved persistentDataPath since the last read.
        private static Store Load()
        {
            string path = Path.Combine(Application.persistentDataPath, "playerprefs.json");
            if (store == null || path != storePath)
            {
                store = null;
                if (File.Exists(path))
                {
                    try
                    {
                        store = JsonSerializer.Deserialize<Store>(File.ReadAllText(path));
                    }
                    catch (JsonException)
                    {
                        store = null;
                    }
                }
                store = store ?? new Store();
                store.ints = store.ints ?? new Dictionary<string, int>();
                store.floats = store.floats ?? new Dictionary<string, float>();
                storePath = path;
            }
            return store;
        }

        private static void Write()
        {
            File.WriteAllText(storePath, JsonSerializer.Serialize(store));
        }

        // As in Unity, a key holds one value of one type: setting it as an int drops a float.
        public static void SetInt(string key, int value)
        {
            Store s = Load();
            s.floats.Remove(key);
            s.ints[key] = value;
            Write();
        }

        public static void SetFloat(string key, float value)
        {
            Store s = Load();
            s.ints.Remove(key);
            s.floats[key] = value;
            Write();
        }

        // A missing key, or one set as another type, reads as 0.
        public static int GetInt(string key)
        {
            int value;
            return Load().ints.TryGetValue(key, out value) ? value : 0;
        }

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return Load().ints.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue)
        {
            float value;
            return Load().floats.TryGetValue(key, out value) ? value : defaultValue;
        }
    }
}
