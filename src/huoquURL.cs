/*
 * Downloads a logo image and a link text at start, shows the image in zutiad's RawImage and keeps
 * the text for dianjishow. dianjishow opens it only when it parses as an absolute http or https
 * address.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class huoquURL : MonoBehaviour {

    public GameObject zutiad;
    string urllianjie;
    // Use this for initialization
    void Start()
    {

        StartCoroutine(huoqutupianURL());
    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator huoqutupianURL()
    {
        // Both requests start when constructed, so they download in parallel; the two yields only
        // wait for each to finish.
        WWW www = new WWW("http://www.promo-host.example/tt/logo.png");
        WWW www1 = new WWW("http://www.promo-host.example/tt/urltt.txt");
        yield return www;
        yield return www1;
        zutiad.GetComponent<RawImage>().texture = www.texture;
        print(www1.text);
        urllianjie = www1.text;
    }
    public void dianjishow()
    {
        if (string.IsNullOrEmpty(urllianjie))
        {
            return;
        }
        System.Uri uri;
        if (!System.Uri.TryCreate(urllianjie.Trim(), System.UriKind.Absolute, out uri))
        {
            return;
        }
        if (uri.Scheme != System.Uri.UriSchemeHttp && uri.Scheme != System.Uri.UriSchemeHttps)
        {
            return;
        }
        Application.OpenURL(uri.AbsoluteUri);
    }
    public void openzhanshi()
    {
        Application.LoadLevel("zhanshi");
    }
}
