// Stand-in for SaveGamePro's SaveGame: one file per key in the data folder, written with System.Text.Json.
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace BayatGames.SaveGamePro
{
    public static class SaveGame
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static void Save<T>(string identifier, T value)
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(Path.Combine(Application.persistentDataPath, identifier), JsonSerializer.Serialize(value, options));
        }

        public static T Load<T>(string identifier)
        {
            string path = Path.Combine(Application.persistentDataPath, identifier);
            return File.Exists(path) ? JsonSerializer.Deserialize<T>(File.ReadAllText(path), options) : default(T);
        }
    }
}
