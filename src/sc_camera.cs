/*
 * Plays the background track on a loop when the "music" setting is 1. sc_board calls
 * main_lagu_menang on a win to swap it for the win track, played once.
 */
using UnityEngine;

public class sc_camera : MonoBehaviour {
    public AudioSource soSource;
    public AudioClip so_bg,so_menang;
	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("music")==1){
			soSource.clip = so_bg;
			soSource.loop = true;
			soSource.volume = 5;
			soSource.Play();
		}
	}
	
	public void main_lagu_menang(){
		if(PlayerPrefs.GetInt("music")==1){
			soSource.Stop();
			soSource.clip = so_menang;
			soSource.loop = false;
			soSource.volume = 5;
			soSource.Play();
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
