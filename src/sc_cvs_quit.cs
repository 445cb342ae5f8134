/*
 * Quit dialog buttons that either exit the application or hide Canvas_quit again.
 */
using UnityEngine;

public class sc_cvs_quit : MonoBehaviour {

	public void btnExit_Game(){
		Application.Quit();
	}
	public void btnCancel_quit(){
		GameObject.Find("Canvas_quit").GetComponent<Canvas>().enabled = false;
	}
}
