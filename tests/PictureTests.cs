/*
 * The tests capture pictures and show them in the gallery. jieTu writes "<counter>jiehun.png" into
 * the draw folder, and bao writes "<counter>screenshotFilename.png". Both read and advance the
 * counter stored in PlayerPrefs under "name". The gallery scene zhanshi reads the same counter and
 * files back, so a capture followed by Load("zhanshi") is an end-to-end check. The platform comes
 * from UNITY_PLATFORM, and it changes where files go and whether anything is captured.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The wedding photo, the saved picture and the gallery.</summary>
public class PictureTests : PlayerTest
{
    /// <summary>
    /// The texture's name is the file name that was loaded, which lets tests match thumbnails to
    /// files.
    /// </summary>
    static Texture Thumbnail(string name) => Find(name).GetComponent<RawImage>().texture;

    [Fact]
    public void WeddingPhotoShowsBothFiguresAndIsNumberedByTheCounter()
    {
        Load("huan");
        // With the counter at 0, the first photo is 0jiehun.png and the counter becomes 1, so the
        // second photo is 1jiehun.png.
        Enter("jieTu");
        Assert.True(File.Exists(Path.Combine(draw, "0jiehun.png")));
        Assert.NotNull(Find("nan_xiao_ren"));
        Assert.Equal(0, Find("nv_xiao_ren").transform.position.x);
        Assert.Equal(-0.5f, Find("nv_xiao_ren").transform.position.y);
        Assert.Equal("beijing/beijing_jie", Background);
        Assert.Contains("su plays paizhao", output.ToString());
        Assert.Contains("su_2 plays jinxingqu", output.ToString());
        Assert.NotNull(Find("jieTu"));
        Assert.NotNull(Find("bao"));
        Assert.NotNull(Find("texiao2"));
        Assert.Equal(1, PlayerPrefs.GetInt("name"));
        Enter("jieTu");
        Assert.True(File.Exists(Path.Combine(draw, "1jiehun.png")));
    }

    [Fact]
    public void SaveHidesUiAndBiForTheCaptureAndTheCounterWrapsAfter28AndIosSavesInTheDataFolder()
    {
        // Starting the counter at 27 means the two saves use 27 and 28, and the counter then wraps
        // to 0.
        PlayerPrefs.SetInt("name", 27);
        Load("huan");
        foreach (int counter in new[] { 27, 28 })
        {
            string file = Path.Combine(draw, counter + "screenshotFilename.png");
            // The file appears within a few frames, while ui and bi are still hidden; Runtime.Run
            // then lets them come back.
            Find("bao").GetComponent<Button>().onClick.Invoke();
            for (int frame = 0; frame < 5 && !File.Exists(file); frame++)
            {
                Runtime.Frame();
            }
            Assert.True(File.Exists(file));
            Assert.Null(Find("ui"));
            Assert.Null(Find("bi"));
            Runtime.Run();
            Assert.NotNull(Find("ui"));
            Assert.NotNull(Find("bi"));
        }
        Assert.Equal(0, PlayerPrefs.GetInt("name"));
        // On IPhonePlayer the file goes to the data folder as "0.jpg", and the counter still
        // advances.
        Environment.SetEnvironmentVariable("UNITY_PLATFORM", "IPhonePlayer");
        Enter("bao");
        Assert.True(File.Exists(Path.Combine(data, "0.jpg")));
        Assert.Equal(1, PlayerPrefs.GetInt("name"));
    }

    [Fact]
    public void GalleryShowsTheSavedPhotosAndBackClosesTheViewFirst()
    {
        Load("huan");
        Enter("jieTu", "jieTu");
        Load("zhanshi");
        Assert.Equal("0jiehun.png", Thumbnail("0").name);
        Assert.Equal("1jiehun.png", Thumbnail("1").name);
        // Two photos leave the counter at 2, so slot "2" has no picture and its RawImage is
        // disabled.
        Assert.False(Find("2").GetComponent<RawImage>().enabled);
        Enter("1");
        Assert.Equal("1jiehun.png", Thumbnail("zhanshiobj").name);
        // The first fanhui only closes the open view; the second one leaves the scene.
        Enter("fanhui");
        Assert.Null(Find("zhanshiobj"));
        Assert.Equal("zhanshi", Runtime.scene);
        Enter("fanhui");
        Assert.Equal("zu", Runtime.scene);
    }

    [Fact]
    public void OtherPlatformsCaptureNothingAndTheEditorGalleryReadsJpg()
    {
        Environment.SetEnvironmentVariable("UNITY_PLATFORM", "LinuxPlayer");
        Load("huan");
        Enter("jieTu", "bao");
        // On LinuxPlayer nothing is written: the draw folder never exists and the counter stays 0.
        Assert.False(Directory.Exists(draw));
        Assert.NotNull(Find("jieTu"));
        Assert.NotNull(Find("ui"));
        Assert.Equal(0, PlayerPrefs.GetInt("name"));
        Environment.SetEnvironmentVariable("UNITY_PLATFORM", "WindowsEditor");
        PlayerPrefs.SetInt("name", 1);
        // In WindowsEditor the gallery reads .jpg files from the data folder. Only the texture
        // name is checked, so one byte is enough for the file's contents.
        File.WriteAllBytes(Path.Combine(data, "0jiehun.jpg"), new byte[] { 1 });
        Load("zhanshi");
        Assert.Equal("0jiehun.jpg", Thumbnail("0").name);
    }
}
