/*
 * Plays the assigned clip on this object's AudioSource as looping background music, and lets the M
 * key toggle a global mute by pausing the AudioListener and mirroring the state in DataManager's
 * ifSoundMuted flag.
 */
using UnityEngine;

public class BackgroundMusic : MonoBehaviour 
{
    public AudioClip _bgMusic;
	// Use this for initialization
	void Start () 
    {
        audio.clip = _bgMusic;
        audio.Play();
        audio.loop = true;
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (Input.GetKeyDown(KeyCode.M))
        {
            if (DataManager.getInstance().ifSoundMuted)
            {
                AudioListener.pause = false;
                DataManager.getInstance().ifSoundMuted = false;
            }
            else
            {
                AudioListener.pause = true;
                DataManager.getInstance().ifSoundMuted = true;
            }
        }
	}
}
