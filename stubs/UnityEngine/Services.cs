// Stand-in for Unity's engine (UnityEngine), which cannot run here: application, input, saved
// settings, resources, downloads and the Android bridge, with only the members that the game uses.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        Android,
        IPhonePlayer,
        WindowsEditor,
        LinuxPlayer,
    }

    public enum KeyCode
    {
        Escape,
        Home,
    }

    public static class Application
    {
        /// <summary>The game is made for Android phones; the setting UNITY_PLATFORM names another platform.</summary>
        public static RuntimePlatform platform =>
            Enum.Parse<RuntimePlatform>(Environment.GetEnvironmentVariable("UNITY_PLATFORM") ?? "Android");

        /// <summary>The setting UNITY_DATA_PATH, else a folder four levels below data/storage, as Android's
        /// storage/Android/data/package/files lies below the storage that holds DCIM. It is there, as on a phone.</summary>
        public static string persistentDataPath => Directory.CreateDirectory(
            Environment.GetEnvironmentVariable("UNITY_DATA_PATH") ?? Path.GetFullPath("data/storage/Android/data/dressup/files")).FullName;

        /// <summary>The scene goes and the named one is built at the end of the frame.</summary>
        public static void LoadLevel(string name) => Runtime.levelToLoad = name;

        public static void Quit() => Runtime.quit = true;

        /// <summary>No browser here: prints the address it would open.</summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);

        /// <summary>No renderer here: writes a blank PNG. On Android and iOS the name is taken below
        /// persistentDataPath, as Unity does on phones. A file that cannot be written is logged.</summary>
        public static void CaptureScreenshot(string filename)
        {
            bool phone = platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer;
            string path = phone ? persistentDataPath + "/" + filename : filename;
            try
            {
                File.WriteAllBytes(path, Convert.FromBase64String(
                    "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAAC0lEQVR4nGNgAAIAAAUAAXpeqz8AAAAASUVORK5CYII="));
                Debug.Log("CaptureScreenshot " + Path.GetFullPath(path));
            }
            catch (IOException e)
            {
                Debug.Log("CaptureScreenshot " + e.Message);
            }
        }
    }

    public static class Input
    {
        /// <summary>True in the frame that the player delivers the key.</summary>
        public static bool GetKeyDown(KeyCode key) => Runtime.key == key;
    }

    /// <summary>Kept in a file in persistentDataPath, so a later run sees them.</summary>
    public static class PlayerPrefs
    {
        static string File => Path.Combine(Application.persistentDataPath, "playerprefs.txt");

        static Dictionary<string, string> Read() => System.IO.File.Exists(File)
            ? System.IO.File.ReadAllLines(File).Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1])
            : new Dictionary<string, string>();

        public static int GetInt(string key) => Read().TryGetValue(key, out string value) ? int.Parse(value) : 0;

        public static void SetInt(string key, int value)
        {
            Dictionary<string, string> prefs = Read();
            prefs[key] = value.ToString();
            System.IO.File.WriteAllLines(File, prefs.Select(pair => pair.Key + "=" + pair.Value));
        }
    }

    public static class Resources
    {
        /// <summary>The PNG at path under the Resources folder beside the build, as a Sprite; null when
        /// there is none.</summary>
        public static T Load<T>(string path) where T : Object
        {
            bool found = File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png"));
            return found ? (T)(Object)new Sprite { name = Path.GetFileName(path), path = path } : null;
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>The upper bound is excluded.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>http and https start at once through HttpClient. A load is never done the instant it
    /// starts: file:// is read from disk when isDone is first asked.</summary>
    public class WWW : IDisposable
    {
        readonly string url;
        readonly Task<byte[]> load;

        public WWW(string url)
        {
            this.url = url;
            // "file:///" + an absolute path has four slashes, which Uri takes for a share: the path is the rest.
            string file = url.StartsWith("file://") ? url.Substring("file://".Length) : null;
            load = file == null ? Get(url) : new Task<byte[]>(() => File.Exists(file) ? File.ReadAllBytes(file) : null);
        }

        static async Task<byte[]> Get(string url)
        {
            try
            {
                return await new HttpClient { Timeout = TimeSpan.FromSeconds(10) }.GetByteArrayAsync(url).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                Debug.Log("WWW " + url + ": " + e.Message);
                return null;
            }
        }

        public bool isDone
        {
            get
            {
                if (load.Status == TaskStatus.Created)
                {
                    load.RunSynchronously();
                }
                return load.Wait(10);
            }
        }

        /// <summary>Nothing native to release here.</summary>
        public void Dispose()
        {
        }

        byte[] bytes => load.IsCompleted ? load.Result : null;

        public string text => bytes == null ? "" : Encoding.UTF8.GetString(bytes);

        public Texture texture => bytes == null ? null : new Texture { name = Path.GetFileName(url) };
    }

    /// <summary>Calls the C# class of the same full name, which stands in for the Java plugin class.</summary>
    public class AndroidJavaClass
    {
        readonly Type type;

        public AndroidJavaClass(string className)
        {
            type = AppDomain.CurrentDomain.GetAssemblies().Select(assembly => assembly.GetType(className)).First(found => found != null);
        }

        public T CallStatic<T>(string methodName, params object[] args) => (T)type.GetMethod(methodName).Invoke(null, args);
    }
}
