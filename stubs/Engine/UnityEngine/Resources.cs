// Stands in for UnityEngine.Resources: loads the assets shipped in the Resources folder beside the
// program (copied there by Game.csproj). A path names a file without its extension,
// in any case. Asked for a TextAsset it gives any such file's bytes; asked for another asset type it
// reads <path>.json onto a new instance (see AssetReader). Each call loads afresh.
// FindObjectsOfTypeAll finds components on the GameObjects, active or not.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly string folder = Path.Combine(AppContext.BaseDirectory, "Resources");

        /// <summary>
        /// The live components of type T on every GameObject, active or not.
        /// </summary>
        public static T[] FindObjectsOfTypeAll<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (GameObject gameObject in EngineLoop.GameObjects())
            {
                foreach (Component component in gameObject.GetComponents(typeof(T)))
                {
                    found.Add((T)(Object)component);
                }
            }
            return found.ToArray();
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        /// <summary>
        /// Null when no file fits.
        /// </summary>
        public static Object Load(string path, Type type)
        {
            string directory = Path.Combine(folder, Path.GetDirectoryName(path) ?? "");
            string name = Path.GetFileName(path);
            if (!Directory.Exists(directory))
            {
                return null;
            }
            bool asText = type.IsAssignableFrom(typeof(TextAsset));
            string file = Directory.EnumerateFiles(directory).OrderBy(f => f, StringComparer.Ordinal).FirstOrDefault(f =>
                string.Equals(Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase)
                && (asText || Path.GetExtension(f) == ".json"));
            if (file == null)
            {
                return null;
            }
            Object asset = asText ? new TextAsset(File.ReadAllBytes(file)) : AssetReader.Read(File.ReadAllText(file), type);
            asset.name = Path.GetFileNameWithoutExtension(file);
            return asset;
        }
    }
}
