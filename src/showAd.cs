/*
 * Quits the app on Escape or Home, and gives buttons a way to hide a panel and open a store page.
 */
using UnityEngine;

public class showAd : MonoBehaviour {

	public GameObject pingluan;

	void Update(){
		if(Input.GetKeyDown(KeyCode.Escape)||Input.GetKeyDown(KeyCode.Home)){//当点击返回键
			Application.Quit();
		}
	}
	public void guanbi () {
		pingluan.SetActive (false);
	}
	public void OpenURL(){
		Application.OpenURL("https://store.example/app/dress-up");
	}
}
