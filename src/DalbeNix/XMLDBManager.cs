/*
 * Load must use the same T that Save wrote, because each serializer is built from typeof(T).
 */
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

namespace DalbeNix
{
    /// <summary>
    /// Saves and loads objects as XML files under Application.persistentDataPath.
    /// </summary>
    public static class XMLDBManager
    {
        public static void Save<T>(T obj, string fileName)
        {
            // StreamWriter creates the file or overwrites an existing one, and the using block
            // closes it even if serializing throws.
            using (StreamWriter writer = new StreamWriter(Path.Combine(Application.persistentDataPath, fileName)))
            {
                new XmlSerializer(typeof(T)).Serialize(writer, obj);
            }
        }

        public static T Load<T>(T obj, string fileName)
        {
            using (StreamReader reader = new StreamReader(Path.Combine(Application.persistentDataPath, fileName)))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }
    }
}
