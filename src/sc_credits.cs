/*
 * The back button plays a click and loads the main menu one second later through Invoke, giving
 * the sound time to play; Escape loads the menu at once.
 */
using UnityEngine;

public class sc_credits : MonoBehaviour {
    public AudioClip soSfx;
    public AudioSource soSource;
    public void backToMenu()
    {
        if (PlayerPrefs.GetInt("sfx") == 1) {
            soSource.PlayOneShot(soSfx);
        }
        Invoke("backToMenu_delay", 1);
       
    }

    void backToMenu_delay()
    {
        Application.LoadLevel("Menuutama");
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("Menuutama");
        }
    }
}
