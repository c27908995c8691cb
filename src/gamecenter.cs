/*
 * Drives a dress-up screen where the buttons under named panels choose sprites for a figure shown
 * in a small and a large view. Each show_ method switches which panels are active and then wires
 * the buttons of the panel it showed. A click passes the button's own GameObject to an onclick_
 * handler, which uses the button's name as the sprite name under a Resources folder. shuiji picks
 * random parts for each slot and plays a short particle effect, and huanhao returns from the large
 * view to the small one.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;


public class gamecenter : MonoBehaviour
{
    /// <summary>
    /// Small-view part renderers; each has a matching da_ object for the large view, and the
    /// handlers set both so the two views agree.
    /// </summary>
    public GameObject xiao_toufa;
    public GameObject xiao_meimao;
    public GameObject xiao_yanjing;
    public GameObject xiao_zui;


    public GameObject da_toufa;
    public GameObject da_meimao;
    public GameObject da_yanjing;
    public GameObject da_zui;

    /// <summary>
    /// Backdrop for the no-clothing state: onclick_yifu hides it unless the chosen button is named
    /// sanchu, shanchu shows it, and shuiji hides it.
    /// </summary>
    public GameObject beixin;

    public GameObject xiao_lan;
    public GameObject xiao_ui;
    public GameObject da_ui;
    public GameObject lan_yifu;
    public GameObject lan_xie;

    public GameObject da_ren;
    public GameObject xiao_ren;

    public GameObject lan_toufa;
    public GameObject lan_yanjing;
    public GameObject lan_meimao;
    public GameObject lan_zui;

    public GameObject texiao;



    void Start()
    {

    }


    void Update()
    {



    }
    /// <summary>
    /// Wires every child button of an_yanjing so a click loads that button's name from the eye
    /// folders; call it only after the panel has been activated.
    /// </summary>
    void addyan()
    {

        // GameObject.Find returns only active objects. If an_yanjing is inactive, panel is
        // null and the loop throws.
        GameObject panel = GameObject.Find("an_yanjing");
        foreach (Transform child in panel.transform)
        {
            print(child.name);
            // Declared inside the loop so each lambda captures its own button; the handler reads
            // go.name only when the click happens.
            GameObject bton = child.gameObject;
            Button button = bton.GetComponent<Button>();
            button.onClick.AddListener(() => { onclick_yanjing(bton); });
        }


    }
    void addmeimao()
    {


        GameObject panel = GameObject.Find("an_meimao");
        foreach (Transform child in panel.transform)
        {
            print(child.name);
            GameObject bton = child.gameObject;
            Button button = bton.GetComponent<Button>();
            button.onClick.AddListener(() => { onclick_meimao(bton); });
        }
    }
    void addzui()
    {


        GameObject panel = GameObject.Find("an_zui");
        foreach (Transform child in panel.transform)
        {
            print(child.name);
            GameObject bton = child.gameObject;
            Button button = bton.GetComponent<Button>();
            button.onClick.AddListener(() => { onclick_zui(bton); });
        }
    }
    void addtoufa()
    {

        GameObject panel = GameObject.Find("an_toufa");
        //遍历子物体  
        foreach (Transform child in panel.transform)
        {
            print(child.name);
            GameObject bton = child.gameObject;
            Button button = bton.GetComponent<Button>();
            button.onClick.AddListener(() => { onclick_toufa(bton); });
        }
    }
    void addyifu()
    {


        // Each child's name must match a sprite in both nv_yifu and nv_yifu_gai; otherwise
        // Resources.Load returns null and that layer shows nothing.
        GameObject panel = GameObject.Find("an_yifu");
        //遍历子物体  
        foreach (Transform child in panel.transform)
        {
            print(child.name);
            GameObject bton = child.gameObject;
            Button button = bton.GetComponent<Button>();
            button.onClick.AddListener(() => { onclick_yifu(bton); });
        }
    }
    void addxie()
    {


        GameObject panel = GameObject.Find("an_xie");
        //遍历子物体  
        foreach (Transform child in panel.transform)
        {
            print(child.name);
            GameObject bton = child.gameObject;
            Button button = bton.GetComponent<Button>();
            button.onClick.AddListener(() => { onclick_xie(bton); });
        }
    }


    void onclick_yanjing(GameObject go)
    {
        // The large-view eye object is looked up by name on each click rather than through
        // da_yanjing, so it must be active at that moment.
        GameObject yanjing_da = GameObject.Find("da_yanjing");
        SpriteRenderer yan_da = yanjing_da.GetComponent<SpriteRenderer>();
        SpriteRenderer yan_xiao = xiao_yanjing.GetComponent<SpriteRenderer>();


        // Example: a button named yanjing_12 loads nv_yanjing_da/yanjing_12 here and
        // nv_yanjing_xiao/yanjing_12 below.
        yan_da.sprite = Resources.Load<Sprite>("nv_yanjing_da/" + go.name);
        yan_xiao.sprite = Resources.Load<Sprite>("nv_yanjing_xiao/" + go.name);

    }
    void onclick_meimao(GameObject go)
    {
        GameObject meimao_da = GameObject.Find("da_meimao");
        SpriteRenderer mei_da = meimao_da.GetComponent<SpriteRenderer>();
        SpriteRenderer mei_xiao = xiao_meimao.GetComponent<SpriteRenderer>();


        mei_da.sprite = Resources.Load<Sprite>("nv_meimao_da/" + go.name);
        mei_xiao.sprite = Resources.Load<Sprite>("nv_meimao_xiao/" + go.name);
    }
    void onclick_zui(GameObject go)
    {
        GameObject zui_da = GameObject.Find("da_zui");
        SpriteRenderer zui_da_s = zui_da.GetComponent<SpriteRenderer>();
        SpriteRenderer zui_xiao_s = xiao_zui.GetComponent<SpriteRenderer>();


        zui_da_s.sprite = Resources.Load<Sprite>("nv_zui_da/" + go.name);
        zui_xiao_s.sprite = Resources.Load<Sprite>("nv_zui_da/" + go.name);
    }
    void onclick_toufa(GameObject go)
    {
        // Hair goes through the assigned fields for both views, so no name lookup is needed and
        // the large view may be inactive.
        SpriteRenderer toufa_da_s = da_toufa.GetComponent<SpriteRenderer>();
        SpriteRenderer toufa_xiao_s = xiao_toufa.GetComponent<SpriteRenderer>();


        toufa_da_s.sprite = Resources.Load<Sprite>("nv_toufa_da/" + go.name);
        toufa_xiao_s.sprite = Resources.Load<Sprite>("nv_toufa_xiao/" + go.name);
    }
    void onclick_yifu(GameObject go)
    {
        // Hidden first; only the button named sanchu brings it back, so every other choice leaves
        // it off.
        beixin.SetActive(false);
        // Clothing is drawn by two renderers, a base layer from nv_yifu and a second layer from
        // nv_yifu_gai, both keyed by the same button name.
        GameObject yifuyi = GameObject.Find("xiao_yifu");
        GameObject yifuer = GameObject.Find("xiao_yifu_gai");
        SpriteRenderer yifu_yi = yifuyi.GetComponent<SpriteRenderer>();
        SpriteRenderer yifu_er = yifuer.GetComponent<SpriteRenderer>();


        yifu_yi.sprite = Resources.Load<Sprite>("nv_yifu/" + go.name);
        yifu_er.sprite = Resources.Load<Sprite>("nv_yifu_gai/" + go.name);

        if (go.name == "sanchu")
        {
            beixin.SetActive(true);
        }
    }
    void onclick_xie(GameObject go)
    {
        // Shoes use a single small-view renderer, found by name, so xiao_xie must be active.
        GameObject xieyi = GameObject.Find("xiao_xie");
        SpriteRenderer xieyi_yi = xieyi.GetComponent<SpriteRenderer>();
        xieyi_yi.sprite = Resources.Load<Sprite>("nv_xie/" + go.name);

    }
    /// <summary>
    /// Closes the item strip and returns to the small view's main UI.
    /// </summary>
    public void xiao_fanhui()
    {


        xiao_lan.SetActive(false);
        xiao_ui.SetActive(true);


    }

    /// <summary>
    /// Activates the item strip and clothing panel before addyifu, because GameObject.Find there
    /// sees only active objects.
    /// </summary>
    public void show_yifu()
    {
        xiao_ui.SetActive(false);
        xiao_lan.SetActive(true);
        lan_yifu.SetActive(true);
        lan_xie.SetActive(false);
        addyifu();


    }
    public void show_xie()
    {
        xiao_ui.SetActive(false);
        xiao_lan.SetActive(true);
        lan_xie.SetActive(true);
        lan_yifu.SetActive(false);
        addxie();
    }
    /// <summary>
    /// Switches from the small figure to the large one, then wires the hair panel; addtoufa needs
    /// an_toufa to be active by this point.
    /// </summary>
    public void show_zhaoxing()
    {
        xiao_ui.SetActive(false);
        xiao_ren.SetActive(false);
        da_ren.SetActive(true);
        da_ui.SetActive(true);
        addtoufa();
    }
    /// <summary>
    /// The four face panels exclude each other: each show_ method activates one, hides the other
    /// three, then wires the one it showed.
    /// </summary>
    public void show_toufa()
    {
        lan_toufa.SetActive(true);
        lan_yanjing.SetActive(false);
        lan_meimao.SetActive(false);
        lan_zui.SetActive(false);


        addtoufa();
    }
    public void show_yanjing()
    {
        lan_toufa.SetActive(false);
        lan_yanjing.SetActive(true);
        lan_meimao.SetActive(false);
        lan_zui.SetActive(false);


        addyan();
    }
    public void show_meimao()
    {
        lan_toufa.SetActive(false);
        lan_yanjing.SetActive(false);
        lan_meimao.SetActive(true);
        lan_zui.SetActive(false);


        addmeimao();
    }
    public void show_zui()
    {
        lan_toufa.SetActive(false);
        lan_yanjing.SetActive(false);
        lan_meimao.SetActive(false);
        lan_zui.SetActive(true);


        addzui();
    }

    /// <summary>
    /// Reverses show_zhaoxing without changing any chosen sprites.
    /// </summary>
    public void huanhao()
    {
        da_ren.SetActive(false);
        xiao_ren.SetActive(true);
        da_ui.SetActive(false);
        xiao_ui.SetActive(true);
    }
    /// <summary>
    /// Shows beixin again and reloads the clothing and shoe renderers from the bare folder paths.
    /// </summary>
    public void shanchu()
    {
        beixin.SetActive(true);
        GameObject yifuyi = GameObject.Find("xiao_yifu");
        SpriteRenderer yifu_yi = yifuyi.GetComponent<SpriteRenderer>();
        yifu_yi.sprite = Resources.Load<Sprite>("nv_yifu/");
        GameObject yifuer = GameObject.Find("xiao_yifu_gai");
        SpriteRenderer yifu_er = yifuer.GetComponent<SpriteRenderer>();
        yifu_er.sprite = Resources.Load<Sprite>("nv_yifu/");

        GameObject xieyi = GameObject.Find("xiao_xie");
        SpriteRenderer xieyi_yi = xieyi.GetComponent<SpriteRenderer>();
        xieyi_yi.sprite = Resources.Load<Sprite>("nv_xie/");
    }
    public void shuiji()
    {
        // Integer Random.Range excludes its upper bound, so n is 14 to 49 and the names run from
        // yifu_14 to yifu_49.
        int n = Random.Range(14, 50);
        beixin.SetActive(false);
        GameObject yifuyi = GameObject.Find("xiao_yifu");
        GameObject yifuer = GameObject.Find("xiao_yifu_gai");
        SpriteRenderer yifu_yi = yifuyi.GetComponent<SpriteRenderer>();
        SpriteRenderer yifu_er = yifuer.GetComponent<SpriteRenderer>();
        yifu_yi.sprite = Resources.Load<Sprite>("nv_yifu/yifu_" + n);
        yifu_er.sprite = Resources.Load<Sprite>("nv_yifu_gai/yifu_" + n);

        // Shoes come from xie_10 to xie_38.
        int xie = Random.Range(10, 39);
        GameObject xieyi = GameObject.Find("xiao_xie");
        SpriteRenderer xieyi_yi = xieyi.GetComponent<SpriteRenderer>();
        xieyi_yi.sprite = Resources.Load<Sprite>("nv_xie/xie_" + xie);


        // One roll feeds both views so the small and large hair match; toufa is 10 to 45.
        int toufa = Random.Range(10, 46);
        SpriteRenderer toufa_xiao = xiao_toufa.GetComponent<SpriteRenderer>();
        toufa_xiao.sprite = Resources.Load<Sprite>("nv_toufa_xiao/toufa_" + toufa);
        SpriteRenderer toufa_da = da_toufa.GetComponent<SpriteRenderer>();
        toufa_da.sprite = Resources.Load<Sprite>("nv_toufa_da/toufa_" + toufa);


        // Eyes come from yanjing_10 to yanjing_24, again one roll for both views.
        int yanjing = Random.Range(10, 25);
        SpriteRenderer yanjing_xiao = xiao_yanjing.GetComponent<SpriteRenderer>();
        yanjing_xiao.sprite = Resources.Load<Sprite>("nv_yanjing_xiao/yanjing_" + yanjing);
        SpriteRenderer yanjing_da = da_yanjing.GetComponent<SpriteRenderer>();
        yanjing_da.sprite = Resources.Load<Sprite>("nv_yanjing_da/yanjing_" + yanjing);

        // 0 to 8 with a literal 0 in front, giving meimao_00 to meimao_08.
        int meimao = Random.Range(0, 9);
        SpriteRenderer meimao_xiao = xiao_meimao.GetComponent<SpriteRenderer>();
        meimao_xiao.sprite = Resources.Load<Sprite>("nv_meimao_xiao/meimao_0" + meimao);
        SpriteRenderer meimao_da = da_meimao.GetComponent<SpriteRenderer>();
        meimao_da.sprite = Resources.Load<Sprite>("nv_meimao_da/meimao_0" + meimao);

        // 1 to 8, giving zui_01 to zui_08 for both renderers.
        int zui = Random.Range(1, 9);
        SpriteRenderer zui_xiao = xiao_zui.GetComponent<SpriteRenderer>();
        zui_xiao.sprite = Resources.Load<Sprite>("nv_zui_da/zui_0" + zui);
        SpriteRenderer zui_da = da_zui.GetComponent<SpriteRenderer>();
        zui_da.sprite = Resources.Load<Sprite>("nv_zui_da/zui_0" + zui);

        StartCoroutine(texiaolizi());


    }
    /// <summary>
    /// Waits one physics step and spawns texiao at this object's x and y with its rotation. It
    /// destroys that copy after three seconds, so repeated shuiji calls each get their own
    /// short-lived effect.
    /// </summary>
    IEnumerator texiaolizi()
    {
        yield return new WaitForFixedUpdate();
        GameObject lizi = Instantiate(texiao, new Vector2(this.gameObject.transform.position.x, this.gameObject.transform.position.y), transform.rotation);
        yield return new WaitForSeconds(3);
        Destroy(lizi);


    }


}
