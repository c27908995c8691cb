// Stand-in for the Android plugin class com.ryanwebb.androidscreenshot.MainActivity, which the capture
// scripts reach through AndroidJavaClass. On a phone scanMedia hands the picture to the media scanner;
// here it answers whether the file at the path exists yet.
using System.IO;

namespace com.ryanwebb.androidscreenshot
{
    public static class MainActivity
    {
        public static bool scanMedia(string path) => File.Exists(path);
    }
}
