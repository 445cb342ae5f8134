/*
 * Keeps a single background music player across scene loads: any later copy destroys itself in
 * Awake. The survivor loops soBg and starts it only when "music" is 1; an absent key reads 0, so
 * it stays silent.
 */
using UnityEngine;

public class sc_menuutama_music : MonoBehaviour
{

						
	public AudioClip soBg;
	public AudioSource soSource;

	private static sc_menuutama_music instance = null;
	public static sc_menuutama_music Instance {
		get { return instance; }
	}

	void Awake ()
	{
				if (instance != null && instance != this) {
						Destroy (this.gameObject);
						return;
				} else {
						instance = this;
				}
				// Reached only by the instance that is kept.
				DontDestroyOnLoad (this.gameObject);
		}

	// Use this for initialization
	void Start ()
	{
				soSource.clip = soBg;
		soSource.loop = true;

		if (PlayerPrefs.GetInt ("music") == 1)
						soSource.Play ();

	
			
		}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
