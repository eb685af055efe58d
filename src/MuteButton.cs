/*
 * Toggles all audio through AudioListener.pause and keeps the choice as the PlayerPrefs float
 * "Mute", where 1 means muted and 0 means sound on. The value is read in Start and written when
 * the app quits. OnGUI draws Mute_2_btn while muted and Mute_btn otherwise, near the bottom-left
 * corner.
 */
using UnityEngine;

public class MuteButton : MonoBehaviour {
	
	public float ifSoundMuted;
	public Texture Mute_btn;
	public Texture Mute_2_btn;
	private GUIStyle guiRectStyle;
	private float screenX;
	private float screenY;
	
	void Start () {
			SCREENSETTING();
			// A missing key reads as 0, so sound starts on by default.
			ifSoundMuted = PlayerPrefs.GetFloat("Mute");
		
		// Only exactly 0 leaves audio running; any other stored value pauses it.
		if(ifSoundMuted == 0){
			AudioListener.pause = false;
		}else{
			AudioListener.pause = true;
		}
	}
	
	void SCREENSETTING(){
			screenX = Screen.width;
			screenY = Screen.height;
			guiRectStyle = new GUIStyle();
			guiRectStyle.border = new RectOffset(0, 0, 0, 0);
	}
	
	void OnGUI(){
		// Clicking either button flips AudioListener.pause and the stored flag together, so the
		// next pass draws the other texture.
		if(ifSoundMuted == 1){
			if (GUI.Button (new Rect (screenX * 0.03f-Mute_2_btn.width*0.5f, screenY * 1.01f-Mute_2_btn.height*0.5f-Mute_2_btn.height-10.0f, Mute_2_btn.width, Mute_2_btn.height), Mute_2_btn, guiRectStyle)){
				AudioListener.pause = false;
				ifSoundMuted = 0 ;
			}
		}else if (GUI.Button (new Rect (screenX * 0.03f-Mute_btn.width*0.5f, screenY * 1.01f-Mute_btn.height*0.5f-Mute_btn.height-10.0f, Mute_btn.width, Mute_btn.height), Mute_btn, guiRectStyle)){
					AudioListener.pause = true;
					ifSoundMuted = 1 ;
		}
	}
	
	void OnApplicationQuit(){
		// The current flag is saved when the app quits, and Start reads it back on the next
		// launch.
		PlayerPrefs.SetFloat("Mute",ifSoundMuted);
	}
}
