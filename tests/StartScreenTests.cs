/*
 * The tests load scene zu, enter keys and button names, and check Runtime.scene, Runtime.quit, the
 * objects found and the "OpenURL <link>" lines in the captured console output. The promo logo and
 * link are fetched while Load runs, so they are already there when the first assertion runs.
 */
using System.Net;
using System.Net.Http;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Entering the game and quitting, the promo ad, moving between the screens and the review
/// panel. The promo tests reach the promo host stand-in in stubs/promohost through
/// http_proxy, as .ci/run starts it.</summary>
public class StartScreenTests : PlayerTest
{
    [Fact]
    public void JinruLoadsHuanWithTheGirlShownAndTheKeysQuit()
    {
        Load("zu");
        Enter("Home");
        Assert.True(Runtime.quit);
        // Resetting the flag makes the later assertion show that Escape alone quits from huan.
        Runtime.quit = false;
        Enter("jinru");
        Assert.Equal("huan", Runtime.scene);
        Assert.NotNull(Find("nv_xiao_ren"));
        Assert.NotNull(Find("show_yifu"));
        Assert.Null(Find("nan_xiao_ren"));
        Enter("Escape");
        Assert.True(Runtime.quit);
    }

    [Fact]
    public void PromoLogoShowsAndAClickOpensTheLink()
    {
        Load("zu");
        Assert.Equal("logo.png", Find("zutiad").GetComponent<RawImage>().texture?.name);
        Enter("dianjishow");
        Assert.Contains("OpenURL https://promo.example/dress-up", output.ToString());
    }

    [Theory]
    [InlineData(" \n", null)]
    [InlineData("ftp://promo.example/dress-up", null)]
    [InlineData(" https://promo.example/dress-up\n", "https://promo.example/dress-up")]
    public void OnlyAnHttpOrHttpsLinkIsOpened(string text, string opened)
    {
        Load("zu");
        // Reflection replaces the fetched link with the test text. Surrounding whitespace is
        // trimmed, and a blank link or a non-HTTP link opens nothing.
        typeof(huoquURL).GetField("urllianjie", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
            .SetValue(Find("huoquURL").GetComponent<huoquURL>(), text);
        Enter("dianjishow");
        // When opened is null, the string searched for is "OpenURL " with nothing after it, so
        // that case asserts that no OpenURL line appears at all.
        Assert.Equal(opened != null, output.ToString().Contains("OpenURL " + opened));
    }

    [Fact]
    public void WithoutThePromoHostTheStartScreenComesUpAndTheClickOpensNothing()
    {
        IWebProxy proxy = HttpClient.DefaultProxy;
        // With the proxy pointing at a closed local port, the fetch fails. The proxy is restored
        // in finally before any assertion, so a failure here does not affect later tests.
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:9");
        try
        {
            Load("zu");
        }
        finally
        {
            HttpClient.DefaultProxy = proxy;
        }
        Assert.Null(Find("zutiad").GetComponent<RawImage>().texture);
        Enter("dianjishow");
        Assert.DoesNotContain("OpenURL", output.ToString());
        Assert.NotNull(Find("jinru"));
    }

    [Fact]
    public void BackButtonsLeadToTheStartScreen()
    {
        Load("zu");
        Enter("openzhanshi");
        Assert.Equal("zhanshi", Runtime.scene);
        Enter("fanhui");
        Assert.Equal("zu", Runtime.scene);
        // fanhui from huan also returns to zu.
        Enter("jinru", "fanhui");
        Assert.Equal("zu", Runtime.scene);
    }

    [Fact]
    public void ReviewPanelOpensTheStorePageAndCloses()
    {
        Load("zu");
        // OpenURL is a button name here, and it opens the store page.
        Enter("OpenURL");
        Assert.Contains("OpenURL https://store.example/app/dress-up", output.ToString());
        Enter("guanbi");
        Assert.Null(Find("pingluan"));
    }
}
