// Stand-in for the Unity engine's Resources: loads the files under Resources/ beside the running
// assembly. A .png gives a Texture2D sized from its header, .xml/.txt/.csv/.bytes a TextAsset and
// .wav an AudioClip; null when there is no such file.
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly string[] EXTENSIONS = { ".png", ".xml", ".txt", ".csv", ".bytes", ".wav" };

        public static Object Load(string path)
        {
            string basePath = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            foreach (string ext in EXTENSIONS)
            {
                string file = basePath + ext;
                if (!File.Exists(file))
                {
                    continue;
                }
                byte[] data = File.ReadAllBytes(file);
                Object result;
                if (ext == ".png")
                {
                    result = new Texture2D(ReadBigEndian(data, 16), ReadBigEndian(data, 20));
                }
                else if (ext == ".wav")
                {
                    result = new AudioClip();
                }
                else
                {
                    TextAsset asset = new TextAsset();
                    asset.bytes = data;
                    asset.text = new StreamReader(new MemoryStream(data), Encoding.UTF8, true).ReadToEnd();
                    result = asset;
                }
                result.name = Path.GetFileName(path);
                return result;
            }
            return null;
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path) as T;
        }

        private static int ReadBigEndian(byte[] data, int offset)
        {
            return (data[offset] << 24) | (data[offset + 1] << 16) | (data[offset + 2] << 8) | data[offset + 3];
        }
    }
}
