/*
 * Produces a final picture of the dress-up scene. jieTu waits briefly, hides the small-view UI and
 * switch buttons, and shows both small figures with the female one moved to x = 0. It then plays
 * sounds, hides every btn, swaps the background and, on Android only, saves a numbered screenshot
 * before showing texiao2 and re-enabling the buttons. hua_nnan and hua_nnv toggle between the
 * female and male sets using the nv flag.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using UnityEngine.UI;

public class jietu : MonoBehaviour {

    int i;
    public GameObject[] btn;
    string Path_save;
    string Path_read;
    string filepath;
    string destination;
    public GameObject nv_lan;
    public GameObject nv_da_ui;
    public GameObject nv_xiao_ui;
    public GameObject nv_da_ren;
    public GameObject nv_xiao_ren;

    public GameObject nan_lan;
    public GameObject nan_da_ui;
    public GameObject nan_xiao_ui;
    public GameObject nan_da_ren;
    public GameObject nan_xiao_ren;
    public GameObject anniu_nan;
    public GameObject anniu_nv;
    public GameObject beijing;

    public GameObject texiao2;
    public GameObject su_2;
    public AudioClip jinxingqu;
    GameObject su;



    int nameint;

    /// <summary>
    /// True while the female set is shown; each switch method acts only when the other set is
    /// active, so pressing the same one twice does nothing.
    /// </summary>
    bool nv = true;
    void Awake()
    {
        // Found in Awake, so the su object must be active when the scene loads.
        su = GameObject.Find("su");
    }
    void Start()
    {
        nameint = PlayerPrefs.GetInt("name");
        print("youname");

    }



    public void jieTu()
    {
        StartCoroutine(getpng());
    }
    IEnumerator getpng()
    {
        yield return new WaitForSeconds(0.3f);
        nv_xiao_ui.SetActive(false);
        nan_xiao_ui.SetActive(false);
        nv_xiao_ren.SetActive(true);
        nan_xiao_ren.SetActive(true);
        nv_xiao_ren.transform.position = new Vector2(0, nv_xiao_ren.transform.position.y);
        anniu_nan.SetActive(false);
        anniu_nv.SetActive(false);

        // Starts a second coroutine rather than yielding to it, so getpng ends here while the
        // capture goes on.
        StartCoroutine(getTexture2d());
    }
    IEnumerator getTexture2d()
    {

        su.GetComponent<AudioSource>().Play();
        su_2.GetComponent<AudioSource>().clip = jinxingqu;
        su_2.GetComponent<AudioSource>().Play();


        for (int i = 0; i < btn.Length; i++)
        {
            btn[i].SetActive(false);
        }

        Image spr = beijing.GetComponent<Image>();
        spr.sprite = Resources.Load<Sprite>("beijing/beijing_jie");

        // The counter uses the same PlayerPrefs key "name" and the same 0 to 28 wrap as baochun;
        // file names here end in jiehun.png.
        bool photoSaved = false;
        if (Application.platform == RuntimePlatform.Android)
        {
            Debug.Log("Android platform detected");
            string androidPath = "/../../../../DCIM/draw/"+ nameint + "jiehun.png";
            string path = Application.persistentDataPath + androidPath;
            string pathonly = Path.GetDirectoryName(path);
            System.IO.Directory.CreateDirectory(pathonly);
            //android截屏和照片上传系统的库
            Application.CaptureScreenshot(androidPath);
            AndroidJavaClass obj = new AndroidJavaClass("com.ryanwebb.androidscreenshot.MainActivity");
            if (nameint < 28)
            {
                nameint = nameint + 1;
            }
            else
            {
                nameint = 0;
            }
            // Waits for the Java scanMedia call to report true before storing the counter; on
            // other platforms nothing is saved and the coroutine goes straight to the pause below.
            while (!photoSaved)
            {

                photoSaved = obj.CallStatic<bool>("scanMedia", path);
                yield return new WaitForSeconds(0.5f);

            }
            PlayerPrefs.SetInt("name",nameint);

        }
        yield return new WaitForSeconds(0.3f);
        // Only btn is restored; the UI, switch buttons and background changed for the shot stay as
        // they are until fanhui leaves the scene.
        texiao2.SetActive(true);


        for (int i = 0; i < btn.Length; i++)
        {
            btn[i].SetActive(true);
        }

    }


    public void hua_nnan()
    {
        if (nv)
        {
            nv_lan.SetActive(false);
            nv_da_ui.SetActive(false);
            nv_xiao_ui.SetActive(false);
            nv_da_ren.SetActive(false);
            nv_xiao_ren.SetActive(false);
            nan_xiao_ren.SetActive(true);
            nan_xiao_ui.SetActive(true);
            nv = false;
            Image spr = beijing.GetComponent<Image>();
            spr.sprite = Resources.Load<Sprite>("beijing/beijing_nan");
        }

    }

    public void hua_nnv()
    {
        if (!nv)
        {
            nan_lan.SetActive(false);
            nan_da_ui.SetActive(false);
            nan_xiao_ui.SetActive(false);
            nan_da_ren.SetActive(false);
            nan_xiao_ren.SetActive(false);
            nv_xiao_ren.SetActive(true);
            nv_xiao_ui.SetActive(true);
            nv = true;
            Image spr = beijing.GetComponent<Image>();
            spr.sprite = Resources.Load<Sprite>("beijing/beijing_nv");
        }

    }






    void Update()
    {
        // Checked every frame; either key quits the application.
        if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Home))
        {
            Application.Quit();
        }



    }



    public void fanhui()
    {
        Application.LoadLevel("zu");
    }

}
