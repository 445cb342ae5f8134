/*
 * Settings screen that toggles the "music" and "sfx" PlayerPrefs flags between 1 and 0. It grays
 * the matching button and label when a flag is off and restores white and gold when it is on.
 * Start grays the controls for flags that are already 0. The music toggle also stops or starts the
 * audio source on obj_music. The sfx toggle only changes the flag, which the other screens check
 * before playing clips. Back plays a click, then loads the main menu one second later.
 */
using UnityEngine;
using UnityEngine.UI;

public class sc_setting : MonoBehaviour {
	
	public AudioClip soSfx;
	public AudioSource soSource;

	// Use this for initialization
	void Start () {

						// An absent key reads 0, so music shows as off until it is first set.
						if (PlayerPrefs.GetInt("music")==0){
							GameObject.Find("btnMusic").GetComponent<Image>().color = Color.gray;
							GameObject.Find("txtMusic").GetComponent<Text>().color = Color.gray;
				}
		if (PlayerPrefs.GetInt("sfx")==0){
			GameObject.Find("btnSfx").GetComponent<Image>().color = Color.gray;
			GameObject.Find("txtSfx").GetComponent<Text>().color = Color.gray;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void backToMenu ()
	{
		if (PlayerPrefs.GetInt("sfx")==1){
			soSource.PlayOneShot(soSfx);
		}
		Invoke ("backToMenu_delay", 1);
	}
	void backToMenu_delay ()
	{
		Application.LoadLevel ("Menuutama");
	}
	public void btnMusic_click ()
	{
		// Any value other than 1, including an absent key, is treated as off and switches music
		// on.
		if (PlayerPrefs.GetInt("music")==1){
			PlayerPrefs.SetInt("music",0);
			GameObject.Find("btnMusic").GetComponent<Image>().color = Color.gray;
			GameObject.Find("txtMusic").GetComponent<Text>().color = Color.gray;
			GameObject.Find("obj_music").GetComponent<sc_menuutama_music>().soSource.Stop();
		}else{
			PlayerPrefs.SetInt("music",1);
			GameObject.Find("btnMusic").GetComponent<Image>().color = Color.white;
			GameObject.Find("txtMusic").GetComponent<Text>().color = new Color32(249,189,47,255);
			GameObject.Find("obj_music").GetComponent<sc_menuutama_music>().soSource.Play();
		}
	}

	public void btnSfx_click ()
	{
		if (PlayerPrefs.GetInt("sfx")==1){
			PlayerPrefs.SetInt("sfx",0);
			GameObject.Find("btnSfx").GetComponent<Image>().color = Color.gray;
			GameObject.Find("txtSfx").GetComponent<Text>().color = Color.gray;
		}else{
			PlayerPrefs.SetInt("sfx",1);
			GameObject.Find("btnSfx").GetComponent<Image>().color = Color.white;
			GameObject.Find("txtSfx").GetComponent<Text>().color = new Color32(249,189,47,255);
		}
	}
}
