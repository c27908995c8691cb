/*
 * Start screen: jinru loads the huan scene, and Escape or Home quits the application.
 */
using UnityEngine;

public class kaishi : MonoBehaviour {
	void Start () {
	
	}
	
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Home))
        {
            Application.Quit();
        }
    }
    public void jinru()
    {
        Application.LoadLevel("huan");
    }
}
