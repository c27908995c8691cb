// The player: does Unity's part for the game's scripts. It builds the scenes zu, huan and zhanshi with the
// objects that the scripts name, runs frames, takes button names and keys from standard input and prints
// what is on screen.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Every object here is made before the first frame, so the scripts find their fields filled and
/// their buttons wired by the time Awake and Start run.
/// </summary>
public static class Program
{
    static void Main()
    {
        // This must come before Load, since Load calls build at once with the scene name.
        Runtime.build = Build;
        Runtime.Load("zu");
        // The first Run lets Awake, Start and the first coroutine steps of the new scene happen
        // before anything is printed.
        Runtime.Run();
        Show();
        string line;
        // Input ends at end of stream or as soon as a script sets quit. Each line is echoed with
        // "> " so the transcript pairs every input with the screen that follows it.
        while (!Runtime.quit && (line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            Console.WriteLine("> " + line);
            // A line that matches nothing runs no frame and prints no new screen.
            if (!Enter(line))
            {
                Console.WriteLine("no active button " + line);
            }
            else if (!Runtime.quit)
            {
                Show();
            }
        }
    }

    /// <summary>Delivers a key (Escape, Home) or clicks the active button of that name, then runs frames
    /// until nothing waits. False when there is no such button.</summary>
    public static bool Enter(string line)
    {
        // A name in KeyCode is always taken as a key, never as a button name. The key lasts one
        // frame, because Frame clears it after Update.
        if (Enum.GetNames<KeyCode>().Contains(line))
        {
            Runtime.key = Enum.Parse<KeyCode>(line);
        }
        else
        {
            // The first active object with that name and a Button wins, in Active's
            // parents-before-children order. For example, in huan both nv_xiao_ui and nan_xiao_ui
            // hold a show_yifu button, but nan_xiao_ui starts inactive, so show_yifu reaches the
            // gamecenter script. Inactive buttons are never clicked.
            Button button = Runtime.Active().Select(go => go.GetComponent<Button>()).FirstOrDefault(found => found?.gameObject.name == line);
            if (button == null)
            {
                return false;
            }
            // A script exception is printed, and the line still counts as delivered, so frames run
            // and the screen is shown.
            Runtime.Guard(button.onClick.Invoke);
        }
        // Frames run after either kind of input, so Update sees the key and any coroutines or
        // scene loads the click started go on.
        Runtime.Run();
        return true;
    }

    /// <summary>The scene, each active object that shows something with what it shows, and the buttons.</summary>
    public static void Show()
    {
        Console.WriteLine("== scene " + Runtime.scene);
        List<string> buttons = new List<string>();
        foreach (GameObject go in Runtime.Active())
        {
            // The SpriteRenderer's sprite comes first. An Image is read only when there is no
            // renderer or its sprite is null. A Part made with no sprite therefore prints nothing
            // until a script sets one.
            Sprite sprite = go.GetComponent<SpriteRenderer>()?.sprite ?? go.GetComponent<Image>()?.sprite;
            RawImage raw = go.GetComponent<RawImage>();
            // A sprite from Resources prints its path, and an Art sprite, which has no path,
            // prints its name. A RawImage shows only when it is enabled and has a texture.
            string shown = sprite != null ? sprite.path ?? sprite.name
                : raw != null && raw.enabled && raw.texture != null ? "texture " + raw.texture.name : null;
            if (shown != null)
            {
                Vector3 at = go.transform.position;
                // The position is the world one, the sum of all parents' local positions.
                Console.WriteLine($"  {go.name} ({at.x}, {at.y}): {shown}");
            }
            // Buttons are listed whether or not they show anything, in the same order as the
            // objects above.
            if (go.GetComponent<Button>() != null)
            {
                buttons.Add(go.name);
            }
        }
        Console.WriteLine("  buttons: " + string.Join(" ", buttons));
    }

    /// <summary>
    /// A scene name matched by no case builds nothing, which leaves an empty scene.
    /// </summary>
    public static void Build(string scene)
    {
        switch (scene)
        {
            case "zu":
                kaishi start = Make("kaishi").AddComponent<kaishi>();
                Buttons(start.gameObject, start, "jinru");
                huoquURL promo = Make("huoquURL").AddComponent<huoquURL>();
                // The dianjishow button is a child of zutiad, so it is listed and clickable only
                // while zutiad is active.
                promo.zutiad = Make("zutiad");
                promo.zutiad.AddComponent<RawImage>();
                Buttons(promo.zutiad, promo, "dianjishow");
                Buttons(promo.gameObject, promo, "openzhanshi");
                showAd review = Make("showAd").AddComponent<showAd>();
                review.pingluan = Art(Make("pingluan"));
                Buttons(review.pingluan, review, "guanbi", "OpenURL");
                break;
            case "huan":
                Huan();
                break;
            case "zhanshi":
                zhanshi gallery = Make("zhanshi").AddComponent<zhanshi>();
                gallery.zhuyao = Make("zhuyao");
                // The counter runs 0..28, so one thumbnail for each number it can reach.
                for (int i = 0; i <= 28; i++)
                {
                    // Thumbnails are named by their number, so a script can find or match them by
                    // that name.
                    GameObject thumbnail = Make(i.ToString(), gallery.zhuyao);
                    thumbnail.AddComponent<RawImage>();
                    thumbnail.AddComponent<Button>();
                }
                // The large view starts inactive, so it and its RawImage are not shown until a
                // script turns it on.
                gallery.zhanshiobj = Make("zhanshiobj", null, false);
                gallery.zhanshiobj.AddComponent<RawImage>();
                Buttons(gallery.gameObject, gallery, "fanhui");
                break;
        }
    }

    static void Huan()
    {
        GameObject beijing = Make("beijing");
        // Resources.Load gives null when the PNG is missing, and then the background prints
        // nothing.
        beijing.AddComponent<Image>().sprite = Resources.Load<Sprite>("beijing/beijing_nv");
        Make("su").AddComponent<AudioSource>().clip = new AudioClip { name = "paizhao" };
        GameObject su_2 = Make("su_2");
        su_2.AddComponent<AudioSource>();
        // Taking texiao out of roots leaves it in no scene. It is never listed, never updated, and
        // its activeInHierarchy is false, but Instantiate can still clone it into the scene.
        GameObject texiao = Art(Make("texiao"));
        Runtime.roots.Remove(texiao);
        GameObject ui = Make("ui");

        gamecenter nv = Make("gamecenter").AddComponent<gamecenter>();
        nv.texiao = texiao;
        nv.xiao_ren = Make("nv_xiao_ren");
        // Every part of this figure is a child, so each one prints at (-1.5, -0.5) once it has a
        // sprite.
        nv.xiao_ren.transform.position = new Vector2(-1.5f, -0.5f);
        Part(nv.xiao_ren, "xiao_yifu", null);
        Part(nv.xiao_ren, "xiao_yifu_gai", null);
        Part(nv.xiao_ren, "xiao_xie", null);
        nv.beixin = Art(Make("beixin", nv.xiao_ren));
        nv.xiao_toufa = Part(nv.xiao_ren, "xiao_toufa", "nv_toufa_xiao/toufa_10");
        nv.xiao_yanjing = Part(nv.xiao_ren, "xiao_yanjing", "nv_yanjing_xiao/yanjing_10");
        nv.xiao_meimao = Part(nv.xiao_ren, "xiao_meimao", "nv_meimao_xiao/meimao_00");
        nv.xiao_zui = Part(nv.xiao_ren, "xiao_zui", "nv_zui_da/zui_01");
        // The large figure starts inactive, and so do all its parts with it.
        nv.da_ren = Make("nv_da_ren", null, false);
        nv.da_toufa = Part(nv.da_ren, "da_toufa", "nv_toufa_da/toufa_10");
        nv.da_yanjing = Part(nv.da_ren, "da_yanjing", "nv_yanjing_da/yanjing_10");
        nv.da_meimao = Part(nv.da_ren, "da_meimao", "nv_meimao_da/meimao_00");
        nv.da_zui = Part(nv.da_ren, "da_zui", "nv_zui_da/zui_01");
        nv.xiao_ui = Make("nv_xiao_ui", ui);
        // The man's panel reuses these button names but starts inactive, so Enter reaches the
        // woman's buttons first.
        Buttons(nv.xiao_ui, nv, "show_yifu", "show_xie", "show_zhaoxing", "shanchu", "shuiji");
        nv.xiao_lan = Make("nv_lan", ui, false);
        Buttons(nv.xiao_lan, nv, "xiao_fanhui");
        // Of the two item panels under nv_lan, only the clothes panel starts active, and nv_lan
        // itself starts hidden.
        nv.lan_yifu = Panel(nv.xiao_lan, "nv_lan_yifu", true, "an_yifu", "yifu_14", "yifu_30", "sanchu");
        nv.lan_xie = Panel(nv.xiao_lan, "nv_lan_xie", false, "an_xie", "xie_10", "xie_20");
        nv.da_ui = Make("nv_da_ui", ui, false);
        Buttons(nv.da_ui, nv, "show_toufa", "show_yanjing", "show_meimao", "show_zui", "huanhao");
        nv.lan_toufa = Panel(nv.da_ui, "nv_lan_toufa", true, "an_toufa", "toufa_10", "toufa_20");
        nv.lan_yanjing = Panel(nv.da_ui, "nv_lan_yanjing", false, "an_yanjing", "yanjing_10", "yanjing_15");
        nv.lan_meimao = Panel(nv.da_ui, "nv_lan_meimao", false, "an_meimao", "meimao_00", "meimao_05");
        nv.lan_zui = Panel(nv.da_ui, "nv_lan_zui", false, "an_zui", "zui_01", "zui_05");

        nangamecenter nan = Make("nangamecenter").AddComponent<nangamecenter>();
        nan.texiao = texiao;
        // The man's figure and his small UI start inactive, so huan opens on the woman.
        nan.ren_xiao = Make("nan_xiao_ren", null, false);
        nan.ren_xiao.transform.position = new Vector2(1.5f, -0.5f);
        Part(nan.ren_xiao, "nan_yifu", null);
        Part(nan.ren_xiao, "nan_yifu_gai", null);
        Part(nan.ren_xiao, "nan_xie", null);
        nan.xiao_toufa = Part(nan.ren_xiao, "nan_xiao_toufa", "nan_hair_big/toufa_10");
        nan.xiao_yanjing = Part(nan.ren_xiao, "nan_xiao_yanjing", "nan_eye_xiao/yanjing_10");
        nan.xiao_meimao = Part(nan.ren_xiao, "nan_xiao_meimao", "nan_meimao/meimao_10");
        nan.xiao_zui = Part(nan.ren_xiao, "nan_xiao_zui", "nan_mouth/zui_01");
        nan.ren_da = Make("nan_da_ren", null, false);
        nan.da_toufa = Part(nan.ren_da, "nan_da_toufa", "nan_hair_big/toufa_10");
        nan.da_yanjing = Part(nan.ren_da, "nan_da_yanjing", "nan_eye_xiao/yanjing_10");
        nan.da_meimao = Part(nan.ren_da, "nan_da_meimao", "nan_meimao/meimao_10");
        nan.da_zui = Part(nan.ren_da, "nan_da_zui", "nan_mouth/zui_01");
        nan.xiao_ui = Make("nan_xiao_ui", ui, false);
        Buttons(nan.xiao_ui, nan, "show_yifu", "show_xie", "show_zhaoxing", "shanchu", "shuiji");
        nan.lan = Make("nan_lan", ui, false);
        Buttons(nan.lan, nan, "xiao_fanhui");
        nan.lan_yifu = Panel(nan.lan, "nan_lan_yifu", false, "nan_an_yifu", "yifu_010", "yifu_050");
        nan.lan_xie = Panel(nan.lan, "nan_lan_xie", false, "nan_an_xie", "xie_10", "xie_30");
        nan.da_ui = Make("nan_da_ui", ui, false);
        Buttons(nan.da_ui, nan, "show_toufa", "show_yanjing", "show_meimao", "show_zui", "xuanhaole");
        nan.lan_toufa = Panel(nan.da_ui, "nan_lan_toufa", true, "nan_an_toufa", "toufa_10", "toufa_50");
        nan.lan_yanjing = Panel(nan.da_ui, "nan_lan_yanjing", false, "nan_an_yanjing", "yanjing_10", "yanjing_15");
        nan.lan_meimao = Panel(nan.da_ui, "nan_lan_meimao", false, "nan_an_meimao", "meimao_10", "meimao_20");
        nan.lan_zui = Panel(nan.da_ui, "nan_lan_zui", false, "nan_an_zui", "zui_01", "zui_02");

        baochun save = Make("baochun").AddComponent<baochun>();
        save.ui = ui;
        save.bi = Art(Make("bi"));
        jietu photo = Make("jietu").AddComponent<jietu>();
        photo.nv_lan = nv.xiao_lan;
        photo.nv_da_ui = nv.da_ui;
        photo.nv_xiao_ui = nv.xiao_ui;
        photo.nv_da_ren = nv.da_ren;
        photo.nv_xiao_ren = nv.xiao_ren;
        photo.nan_lan = nan.lan;
        photo.nan_da_ui = nan.da_ui;
        photo.nan_xiao_ui = nan.xiao_ui;
        photo.nan_da_ren = nan.ren_da;
        photo.nan_xiao_ren = nan.ren_xiao;
        photo.anniu_nan = Make("anniu_nan", ui);
        Buttons(photo.anniu_nan, photo, "hua_nnan");
        photo.anniu_nv = Make("anniu_nv", ui);
        Buttons(photo.anniu_nv, photo, "hua_nnv");
        photo.beijing = beijing;
        photo.texiao2 = Art(Make("texiao2", null, false));
        photo.su_2 = su_2;
        photo.jinxingqu = new AudioClip { name = "jinxingqu" };
        // The three buttons are all children of ui, in the order jieTu, fanhui, bao. bao calls the
        // baochun script, not jietu.
        photo.btn = Buttons(ui, photo, "jieTu", "fanhui").Concat(Buttons(ui, save, "bao")).ToArray();
    }

    /// <summary>
    /// The new object adds itself to roots, and setting a parent moves it out of roots into that
    /// parent's children. The active flag is set last, so an inactive object can still be filled
    /// with children.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.parent = parent.transform;
        }
        go.SetActive(active);
        return go;
    }

    /// <summary>Scene art that the scripts show and hide but never load: a sprite named after its object.</summary>
    static GameObject Art(GameObject go)
    {
        // The sprite has no path, so Show prints the object's name for it.
        go.AddComponent<SpriteRenderer>().sprite = new Sprite { name = go.name };
        return go;
    }

    static GameObject Part(GameObject figure, string name, string sprite)
    {
        GameObject part = Make(name, figure);
        // A null sprite name and a missing PNG give the same result: a renderer that shows
        // nothing.
        part.AddComponent<SpriteRenderer>().sprite = sprite == null ? null : Resources.Load<Sprite>(sprite);
        return part;
    }

    /// <summary>A panel holding the item panel that the scripts Find, with an item button per sprite name.</summary>
    static GameObject Panel(GameObject parent, string name, bool active, string items, params string[] sprites)
    {
        // The item panel is always active inside its parent panel. Its item buttons get no
        // listener here, so clicking one does nothing until a script adds one.
        GameObject panel = Make(name, parent, active);
        GameObject list = Make(items, panel);
        foreach (string sprite in sprites)
        {
            Make(sprite, list).AddComponent<Button>();
        }
        return panel;
    }

    /// <summary>A button per public method, named after it and wired to it as Unity's OnClick is.</summary>
    static GameObject[] Buttons(GameObject parent, MonoBehaviour target, params string[] methods)
    {
        // ToArray forces the lazy Select, so the objects are made now and not each time the result
        // is read. CreateDelegate throws ArgumentException when the target has no method of that
        // name that fits UnityAction.
        return methods.Select(method =>
        {
            GameObject go = Make(method, parent);
            go.AddComponent<Button>().onClick.AddListener((UnityAction)Delegate.CreateDelegate(typeof(UnityAction), target, method));
            return go;
        }).ToArray();
    }
}
