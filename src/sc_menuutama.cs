/*
 * Main menu. Awake seeds all saved settings the first time it runs, detected by a missing
 * "diamond" key, and shows the diamond count. Start shows the rating prompt on later visits until
 * the player has rated. Each button plays a click and loads its scene one second later through
 * Invoke. Start resets level, score and max combo before character selection, and rating grants
 * five diamonds once.
 */
using UnityEngine;
using UnityEngine.UI;

public class sc_menuutama : MonoBehaviour {
    public AudioClip soSfx;
    public AudioSource soSource;
	// Use this for initialization
	void Awake () {
		if(!PlayerPrefs.HasKey("diamond")){
			// Starts at 0 so the rating prompt is skipped on the first visit; btnStart_delay sets
			// it to 1.
			PlayerPrefs.SetInt("pertama_masuk",0);
			PlayerPrefs.SetInt("rateus",0);
			PlayerPrefs.SetInt("diamond",0);
			PlayerPrefs.SetInt("music",1);
			PlayerPrefs.SetInt("sfx",1);
			PlayerPrefs.SetInt("char",1);
			PlayerPrefs.SetInt("open_char1",1);
			PlayerPrefs.SetInt("open_char2",0);
			PlayerPrefs.SetInt("open_char3",0);
			PlayerPrefs.SetInt("open_char4",0);
			PlayerPrefs.SetInt("open_char5",0);
		}

		GameObject.Find("txtDiamond").GetComponent<Text>().text = PlayerPrefs.GetInt("diamond").ToString();
	}

	void Start(){
		if(PlayerPrefs.GetInt("pertama_masuk")==1){
			if(PlayerPrefs.GetInt("rateus")==0){
				GameObject.Find("Canvas_rateus").GetComponent<Canvas>().enabled = true;
			}
		}
	}


	

	public void btnStart_click(){
        if (PlayerPrefs.GetInt("sfx") == 1)
        {
            soSource.PlayOneShot(soSfx, 55);
        }

        Invoke("btnStart_delay", 1);
	}

    void btnStart_delay()
    {
        PlayerPrefs.SetInt("pertama_masuk", 1);
        // Starting from the menu always begins a fresh run at level 1 with score 0.
        PlayerPrefs.SetInt("level_game", 1);
        PlayerPrefs.SetInt("score_game", 0);
        PlayerPrefs.SetInt("max_combo", 0);
        Application.LoadLevel("Menuchar");
    }

	public void btnSetting_click(){
        if (PlayerPrefs.GetInt("sfx") == 1)
        {
            soSource.PlayOneShot(soSfx, 55);
        }
        Invoke("btnSetting_delay", 1);
	}
    void btnSetting_delay()
    {
        Application.LoadLevel("Menusetting");
    }
    public void btnCredit_click()
    {
        if (PlayerPrefs.GetInt("sfx") == 1)
        {
            soSource.PlayOneShot(soSfx, 55);
        }
        Invoke("btnCredit_delay", 1);
    }
    void btnCredit_delay()
    {
        Application.LoadLevel("Menucredits");
    }

    public void btnFacebook_click(){
        if (PlayerPrefs.GetInt("sfx") == 1)
        {
            soSource.PlayOneShot(soSfx, 55);
        }
    }
    public void btnTwitter_click(){
        if (PlayerPrefs.GetInt("sfx") == 1)
        {
            soSource.PlayOneShot(soSfx, 55);
        }
    }

	/// <summary>
	/// The bonus runs after a fixed three-second delay. The rateus flag ensures it is granted at
	/// most once, and the prompt closes either way.
	/// </summary>
	public void btn_Rate(){
		Application.OpenURL("market://details?id=com.example.app");
		Invoke("tambah_diamond_bonus", 3);
	}

	void tambah_diamond_bonus(){
		if(PlayerPrefs.GetInt("rateus")==0){
			int diamondku = PlayerPrefs.GetInt("diamond");
			diamondku = diamondku + 5;
			PlayerPrefs.SetInt("diamond",diamondku);
			PlayerPrefs.SetInt("rateus",1);
			GameObject.Find("txtDiamond").GetComponent<Text>().text = PlayerPrefs.GetInt("diamond").ToString();
		}
		GameObject.Find("Canvas_rateus").GetComponent<Canvas>().enabled = false;
	}

	public void btn_close_rate(){
		GameObject.Find("Canvas_rateus").GetComponent<Canvas>().enabled = false;
	}
}
