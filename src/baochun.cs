/*
 * Takes a screenshot with the ui and bi objects hidden, then restores them. bao starts a coroutine
 * that waits for rendering to finish, hides both objects, and waits another frame so the hidden
 * state is drawn. It then captures the screen on Android or iOS. A counter read from the
 * PlayerPrefs key "name" numbers each file and is stored back after each capture.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine.UI;


public class baochun : MonoBehaviour
{
    public GameObject ui;
    public GameObject bi;

    /// <summary>
    /// Screenshot counter that is kept within 0 to 28 after a capture: 27 becomes 28, and 28 or
    /// anything larger becomes 0.
    /// </summary>
    int nameint;
    void Start()
    {
        nameint = PlayerPrefs.GetInt("name");
        print("youname");

    }
    //保存图片
    public void bao()
    {
        //Save Image  
        StartCoroutine(SaveAssetImage());


    }

    private IEnumerator SaveAssetImage()
    {


        //等待渲染线程结束  
        yield return new WaitForEndOfFrame();
        ui.SetActive(false);
        bi.SetActive(false);
        yield return new WaitForEndOfFrame();
        //设置生成图片名字

        bool photoSaved = false;
        if (Application.platform == RuntimePlatform.Android)
        {

            Debug.Log("Android platform detected");
            // Relative to persistentDataPath, this climbs four directories to a DCIM/draw folder.
            // CaptureScreenshot gets the relative form, while the full path is used to create the
            // folder and later for scanMedia.
            string androidPath = "/../../../../DCIM/draw/" + nameint + "screenshotFilename.png";
            string path = Application.persistentDataPath + androidPath;
            string pathonly = Path.GetDirectoryName(path);
            System.IO.Directory.CreateDirectory(pathonly);

            //获取截图文件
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
            // Polls the Java side every half second until it reports true for the saved file; the
            // counter is stored only after that.
            while (!photoSaved)
            {

                photoSaved = obj.CallStatic<bool>("scanMedia", path);
                yield return new WaitForSeconds(0.5f);

            }
            PlayerPrefs.SetInt("name", nameint);
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // On iOS the name is taken below persistentDataPath, so the file is e.g. "3.jpg" there.
            Application.CaptureScreenshot(nameint + ".jpg");
            yield return new WaitForSeconds(0.5f);

            if (nameint < 28)
            {
                nameint = nameint + 1;
            }
            else
            {
                nameint = 0;
            }
            PlayerPrefs.SetInt("name", nameint);

        }
        // Runs on every platform, including those where no capture was made, so the two objects
        // always come back.
        ui.SetActive(true);
        bi.SetActive(true);



    }






}
