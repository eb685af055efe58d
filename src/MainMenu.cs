/*
 * Main menu with the drifting star background, a logo, and buttons for how-to-play, more games,
 * quit, one player and two players. One player goes to the Difficualt scene, where the mode is
 * chosen. Two players sets multiPlayer true, loads MapMulti1 and resets lives in DataManager.
 * Time.timeScale follows the app's pause and focus state.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainMenu : MonoBehaviour {
	private GUIStyle guiRectStyle;
	
	public Texture Menu_How;
	public Texture Menu_More;
	public Texture Menu_Quit;
	public Texture Menu_Logo;
	public Texture Menu_Player1;
	public Texture Menu_Player2;
	
	
	private float screenX;
	private float screenY;
	
	private List<ParticleSystem>_particleSystems;	
	
	public GUISkin mySkin;
	
	public ParticleSystem starsPrefab;
	
	void Update(){
		foreach (var item in _particleSystems) {
			item.transform.position += Vector3.up * 2.0f * Time.deltaTime;
			if (item.transform.position.y >= 9.0f) {
				item.transform.position = new Vector3(Random.Range(-13,13),Random.Range(-9,9),Random.Range(15,20));
				item.transform.parent = transform;
			}
		}
	}

	void Start()
	{
		 _particleSystems = new List<ParticleSystem>();
			
			for (int i=0;i <10; ++i)
		{
			_particleSystems.Add(Instantiate(starsPrefab, new Vector3(Random.Range(-13,13),Random.Range(-9,9),Random.Range(15,20)), transform.rotation) as ParticleSystem);
		}
		
		 SCREENSETTING();
	}
	
	void SCREENSETTING(){
			screenX = Screen.width;
			screenY = Screen.height;
			guiRectStyle = new GUIStyle();
			guiRectStyle.border = new RectOffset(0, 0, 0, 0);
	}
	
	void OnGUI () {
    	
		if(GUI.Button (new Rect (20, 20, Menu_How.width, Menu_How.height), Menu_How, guiRectStyle)){
			Application.LoadLevel("Howtoplay");
		}
		// More and Quit are both sized by Menu_More and offset by Menu_How's height, mirrored at
		// 8% and 91% of the width.
		if(GUI.Button (new Rect (screenX * 0.08f-Menu_More.width*0.5f, screenY * 1.03f-Menu_How.height*0.5f-Menu_More.height-10.0f, Menu_More.width, Menu_More.height), Menu_More, guiRectStyle)){
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Example.Studio");
		}
		if(GUI.Button (new Rect (screenX * 0.91f-Menu_More.width*0.5f, screenY * 1.03f-Menu_How.height*0.5f-Menu_More.height-10.0f, Menu_More.width, Menu_More.height), Menu_Quit, guiRectStyle)){
			// Application.Quit has no effect inside the editor.
			Application.Quit();
		}
		if(GUI.Button (new Rect (screenX * 0.47f-Menu_Logo.width*0.5f, screenY * 0.19f-Menu_Logo.height*0.5f, Menu_Logo.width, Menu_Logo.height), Menu_Logo, guiRectStyle)){
			return;
		} 
		if(GUI.Button (new Rect (screenX * 0.52f-Menu_Player1.width*0.5f, screenY * 0.58f-Menu_Player1.height*0.5f, Menu_Player1.width, Menu_Player1.height), Menu_Player1, guiRectStyle)){
			// No mode flag is set here, because the difficulty screen sets multiPlayer false.
			Application.LoadLevel("Difficualt");
		}
		if(GUI.Button (new Rect (screenX * 0.52f-Menu_Player2.width*0.5f, screenY * 0.8f-Menu_Player2.height*0.5f, Menu_Player2.width, Menu_Player2.height), Menu_Player2, guiRectStyle)){
			// With multiPlayer true, GUIDisplay labels the lives as Player One and Player Two.
			DataManager.getInstance().multiPlayer =true;
			Application.LoadLevel("MapMulti1");	
			DataManager.getInstance().lifeSystem.Reset();
		}
    
}
	/// <summary>
	/// Being paused or losing focus sets timeScale to 0. Resuming or regaining focus sets it back
	/// to 1.
	/// </summary>
	void OnApplicationPause(bool paused){
			Time.timeScale = paused ? 0.0f : 1.0f;
	}
	void OnApplicationFocus(bool focused){
			Time.timeScale = focused ? 1.0f : 0.0f;
	}

}
