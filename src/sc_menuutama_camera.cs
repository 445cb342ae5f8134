/*
 * Fixes the camera aspect at 0.6 and brings the title and menu buttons in from off-screen with
 * staggered delays. iTween MoveFrom and ScaleFrom start each object at the given value and animate
 * it to where it is placed in the scene. Pressing Escape opens the quit dialog, which sc_cvs_quit
 * handles.
 */
using UnityEngine;

public class sc_menuutama_camera : MonoBehaviour {
	// Use this for initialization
	void Start () {
		Camera.main.aspect = 0.6f;
		iTween.MoveFrom (GameObject.Find ("judul_game").gameObject,
		                 iTween.Hash ("y", 1700, "time", 5f, "easeType", "easeOutBounce",
		             "delay", 0f));

		iTween.MoveFrom (GameObject.Find ("btnSetting").gameObject,
		                 iTween.Hash ("x", -700, "time", 1f, "easeType", "easeOutExpo",
		             "delay", 0.3f));

		iTween.MoveFrom (GameObject.Find ("btnCredits").gameObject,
		                 iTween.Hash ("x", -700, "time", 1.5f, "easeType", "easeOutExpo",
		             "delay", 0.6f));

		iTween.MoveFrom (GameObject.Find ("btnFb").gameObject,
		                 iTween.Hash ("x", 700, "time", 2f, "easeType", "easeOutExpo",
		             "delay", 0.9f));

		iTween.MoveFrom (GameObject.Find ("btnTwitter").gameObject,
		                 iTween.Hash ("x", 700, "time", 2.5f, "easeType", "easeOutExpo",
		             "delay", 1.2f));

		iTween.ScaleFrom (GameObject.Find ("btnPlay"),
		                 iTween.Hash ("x" , 0, "y", 0, "easeType", "easeOutExpo", "delay", 1.5f, "time", 3.0f));

		iTween.MoveFrom (GameObject.Find ("btnRate").gameObject,
		             iTween.Hash ("x", 700, "time", 2.5f, "easeType", "easeOutExpo",
		             "delay", 1.2f));
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)){
			GameObject.Find("Canvas_quit").GetComponent<Canvas>().enabled = true;
		}
	}
}
