/*
 * Starts the PlayStation save system and keeps this object alive across scene loads on PlayStation
 * platforms; on any other platform it goes straight to scene 1. valid records which path was
 * taken, and it gates the load prompt in Start and the per-frame plugin update.
 */
using UnityEngine;

public class SonyPrefsObject : MonoBehaviour {
    bool valid;
	// Use this for initialization
	public void Awake () {
	
        switch (Application.platform)
        {
            case RuntimePlatform.PS4:
            case RuntimePlatform.PSP2:
            case RuntimePlatform.PSM:
            case RuntimePlatform.PS3:
                PlayerPrefsPS4.ListenStart();
                DontDestroyOnLoad(gameObject);
                valid = true; 
                break;
            // On every other platform scene 1 loads at once, and no save plugin is set up.
            default:
                Application.LoadLevel(1);
            valid = false;
                break;
        }
        
	}
    public void Start()
    {
        // The load prompt is shown only after the plugins were started in Awake.
        if (valid)
        { 
        PlayerPrefsPS4.AskLoad();
        }
    }

	// Update is called once per frame
	void Update () {
	    // Updating the plugins each frame lets their save, load and dialog callbacks reach
	    // PlayerPrefsPS4.
	    if (valid)
        { 
 	    PlayerPrefsPS4.Update();
        }
	}
}
