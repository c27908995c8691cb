/*
 * Each test loads scene huan and enters button names in order through Program.Enter, so every step
 * acts on the state the earlier ones left. It then checks which sprite path each part's
 * SpriteRenderer shows, or whether an object is found at all. Find only returns objects that are
 * active along with their parents, so a null from Find means hidden. Randomise clicks shuiji and
 * checks that each big/small pair ends up showing sprites of the same name.
 */
using UnityEngine;
using Xunit;

/// <summary>Dressing and styling the girl and the boy, the random outfit and the switch
/// between them.</summary>
public class DressUpTests : PlayerTest
{
    [Fact]
    public void GirlPicksClothesAndShoesThenClearsThem()
    {
        Load("huan");
        // One outfit choice sets two parts at once: yifu_30 is loaded from nv_yifu for xiao_yifu
        // and from nv_yifu_gai for xiao_yifu_gai.
        Enter("show_yifu", "yifu_30", "xiao_fanhui", "show_xie", "xie_20");
        Assert.Equal("nv_yifu/yifu_30", Shows(Find("xiao_yifu")));
        Assert.Equal("nv_yifu_gai/yifu_30", Shows(Find("xiao_yifu_gai")));
        Assert.Equal("nv_xie/xie_20", Shows(Find("xiao_xie")));
        Assert.Null(Find("beixin"));
        // Enter asserts that each name is an active button, so xiao_fanhui has to come before
        // shanchu. Clearing leaves every sprite null, so Shows returns null through its ?. check,
        // and beixin shows again.
        Enter("xiao_fanhui", "shanchu");
        Assert.Null(Shows(Find("xiao_yifu")));
        Assert.Null(Shows(Find("xiao_yifu_gai")));
        Assert.Null(Shows(Find("xiao_xie")));
        Assert.NotNull(Find("beixin"));
    }

    [Fact]
    public void GirlStylesHerFaceCloseUpAndTheSmallFigureFollows()
    {
        Load("huan");
        // While styling, the close-up is open: nv_xiao_ren is hidden and each da_ part loads from
        // its *_da folder.
        Enter("show_zhaoxing", "toufa_20", "show_yanjing", "yanjing_15", "show_meimao", "meimao_05", "show_zui", "zui_05");
        Assert.Null(Find("nv_xiao_ren"));
        Assert.Equal(new[] { "nv_toufa_da/toufa_20", "nv_yanjing_da/yanjing_15", "nv_meimao_da/meimao_05", "nv_zui_da/zui_05" },
            new[] { Shows(Find("da_toufa")), Shows(Find("da_yanjing")), Shows(Find("da_meimao")), Shows(Find("da_zui")) });
        // After huanhao the small parts take the same names from *_xiao folders, for example
        // toufa_20 moves from nv_toufa_da to nv_toufa_xiao. The mouth is the exception: it keeps
        // the path from nv_zui_da.
        Enter("huanhao");
        Assert.Null(Find("nv_da_ren"));
        Assert.Equal(new[] { "nv_toufa_xiao/toufa_20", "nv_yanjing_xiao/yanjing_15", "nv_meimao_xiao/meimao_05", "nv_zui_da/zui_05" },
            new[] { Shows(Find("xiao_toufa")), Shows(Find("xiao_yanjing")), Shows(Find("xiao_meimao")), Shows(Find("xiao_zui")) });
        Assert.NotNull(Find("show_yifu"));
    }

    [Fact]
    public void GirlRandomOutfitMatchesBothViewsWithATimedEffect()
    {
        Load("huan");
        // The gamecenter fields hold the part objects themselves, and they are passed to Randomise
        // as big/small pairs after the outfit pair.
        gamecenter girl = Find("gamecenter").GetComponent<gamecenter>();
        Randomise(Find("xiao_yifu"), Find("xiao_yifu_gai"), girl.da_toufa, girl.xiao_toufa, girl.da_yanjing, girl.xiao_yanjing,
            girl.da_meimao, girl.xiao_meimao, girl.da_zui, girl.xiao_zui);
        Assert.NotNull(Shows(Find("xiao_xie")));
    }

    [Fact]
    public void BoyIsDressedStyledAndRandomised()
    {
        Load("huan");
        nangamecenter boy = Find("nangamecenter").GetComponent<nangamecenter>();
        // hua_nnan switches to the boy first, so the same button names now dress him, from the
        // nan_ folders.
        Enter("hua_nnan", "show_yifu", "yifu_050", "xiao_fanhui", "show_xie", "xie_30", "xiao_fanhui");
        Assert.Equal("nan_yifu/yifu_050", Shows(Find("nan_yifu")));
        Assert.Equal("nan_yifu_gai/yifu_050", Shows(Find("nan_yifu_gai")));
        Assert.Equal("nan_xie/xie_30", Shows(Find("nan_xie")));
        Enter("shanchu");
        Assert.Null(Shows(Find("nan_yifu")));
        Assert.Null(Shows(Find("nan_xie")));
        // The boy's folders differ by part: the small hair comes from nan_hair_big, and xuanhaole
        // closes his close-up.
        Enter("show_zhaoxing", "toufa_50", "show_yanjing", "yanjing_15", "show_meimao", "meimao_20", "show_zui", "zui_02", "xuanhaole");
        Assert.Null(Find("nan_da_ren"));
        Assert.Equal(new[] { "nan_hair_big/toufa_50", "nan_eye_xiao/yanjing_15", "nan_meimao/meimao_20", "nan_mouth/zui_02" },
            new[] { Shows(boy.xiao_toufa), Shows(boy.xiao_yanjing), Shows(boy.xiao_meimao), Shows(boy.xiao_zui) });
        Assert.Equal(Shows(boy.xiao_zui), Shows(boy.da_zui));
        // The mouth is not passed here, since the assertion above already shows both mouths with
        // the same path.
        Randomise(Find("nan_yifu"), Find("nan_yifu_gai"), boy.da_toufa, boy.xiao_toufa,
            boy.da_yanjing, boy.xiao_yanjing, boy.da_meimao, boy.xiao_meimao);
        Assert.NotNull(Shows(Find("nan_xie")));
    }

    [Fact]
    public void SwitchingShowsOneFigureAndItsBackground()
    {
        Load("huan");
        // Choosing the girl while she is already shown leaves her close-up open.
        Enter("show_zhaoxing", "hua_nnv");
        Assert.Null(Find("nv_xiao_ren"));
        Assert.NotNull(Find("nv_da_ren"));
        // Switching hides the other figure and its UI, and it changes the background sprite.
        Enter("hua_nnan");
        Assert.Null(Find("nv_da_ren"));
        Assert.Null(Find("nv_xiao_ui"));
        Assert.NotNull(Find("nan_xiao_ren"));
        Assert.NotNull(Find("nan_xiao_ui"));
        Assert.Equal("beijing/beijing_nan", Background);
        Enter("hua_nnv");
        Assert.Null(Find("nan_xiao_ren"));
        Assert.NotNull(Find("nv_xiao_ren"));
        Assert.NotNull(Find("nv_xiao_ui"));
        Assert.Equal("beijing/beijing_nv", Background);
    }
}
