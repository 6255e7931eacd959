// A plain stand-in for the Unity engine, which is not rebuilt here: only what JsonObject uses.
// Resources.Load reads a text asset from Resources/<path>.<any extension> under the current directory.
using System;
using System.IO;

namespace UnityEngine
{
    public class Object
    {
    }

    public class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; }
    }

    public static class Resources
    {
        public static Object Load(string path, Type systemTypeInstance)
        {
            string folder = Path.Combine("Resources", Path.GetDirectoryName(path));
            if (!Directory.Exists(folder))
                return null;
            string[] files = Directory.GetFiles(folder, Path.GetFileName(path) + ".*");
            return files.Length == 0 ? null : new TextAsset(File.ReadAllText(files[0]));
        }
    }
}
