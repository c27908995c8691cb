/*
 * Shows a grid of saved images. Awake reads a count from PlayerPrefs, hides every child RawImage
 * of zhuyao, and then fills the first ones with image files loaded by index. Start hooks every
 * child so that a click shows its texture in zhanshiobj. fanhui first closes that view and only on
 * a later press loads another scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class zhanshi : MonoBehaviour {
	private int nameint ;
	public GameObject zhuyao,zhanshiobj;
	List<GameObject> go=new List<GameObject>();
	private bool xianshi;
	/// <summary>
	/// PlayerPrefs returns 0 when the "name" key is missing, and in that case every slot stays
	/// hidden.
	/// </summary>
	void Awake () {
		nameint = PlayerPrefs.GetInt("name");
		print(nameint);
		foreach (Transform item in zhuyao.transform) {
			go.Add(item.gameObject);
			item.GetComponent<RawImage>().enabled=false;

		}
		print (go.Count);
		// Slot i gets file i. A count of 3 fills children 0, 1 and 2 with 0jiehun, 1jiehun and
		// 2jiehun.
		for (int i = 0; i <nameint; i++) {
			go [i].transform.GetComponent<RawImage> ().enabled = true;
			go [i].transform.GetComponent<RawImage> ().texture = showimag(i);

		}

	}
	// Use this for initialization
	void Start () {
		adddianji ();
	}
	void adddianji(){
		foreach (Transform item in zhuyao.transform) {
			print(item.name);
			GameObject bton = item.gameObject;
			Button button = bton.GetComponent<Button>();
			button.onClick.AddListener(() => onclick_tupian(bton));
		}
	}
	/// <summary>
	/// xianshi records that the enlarged view is open so that fanhui closes it instead of leaving
	/// the scene.
	/// </summary>
	void onclick_tupian(GameObject go){
		zhanshiobj.SetActive (true);
		xianshi = true;
		zhanshiobj.GetComponent<RawImage> ().texture = go.transform.GetComponent<RawImage> ().texture ;

	}
	/// <summary>
	/// Waits until the WWW is done before it reads the texture, then releases the WWW.
	/// </summary>
	Texture showimag(int nameint)
	{//加载本地图片的方法开始
		// On Android it reads a png reached by going up four folders from persistentDataPath. In
		// the Windows editor it reads a jpg directly inside persistentDataPath. Any other platform
		// returns null, which leaves the slot with no texture.
		if(Application.platform == RuntimePlatform.Android)//如果平台是安卓
		{
			string path = "/../../../../DCIM/draw/" +nameint+ "jiehun.png";//图片在安卓上面的路径 这个是内部设置的
			string FilePath = Application.persistentDataPath  + path;//文件路径
			string WfilePath = "file:///" +FilePath;//WWW安卓使用的文件路径
			WWW www = new  WWW(WfilePath);//新建一个WWW对象
			// Loops until the load finishes, so the frame does not continue until the file has
			// been read.
			while (!www.isDone) { }
			Texture WTexture =  www.texture;//新建一个Texture为WWW返回的结果，如果结果为空则Texture为空
			www.Dispose();
			return WTexture;
		}else if(Application.platform == RuntimePlatform.WindowsEditor)
		{
			WWW www = new WWW("file:///"+Application.persistentDataPath+"/"+nameint+"jiehun.jpg");
			while (!www.isDone) { }
			Texture WTexture =  www.texture;//新建一个Texture为WWW返回的结果，如果结果为空则Texture为空
			www.Dispose();
			return WTexture;
		}
		else
		{
			return null;
		}
	}//加载本地图片的方法结束
	/// <summary>
	/// Closes the enlarged view if it is open, and otherwise loads the scene named zu.
	/// </summary>
	public void fanhui(){
		if (xianshi) {
			zhanshiobj.SetActive (false);
			xianshi = false;
		} else {
		Application.LoadLevel ("zu");

		}
	}
}
