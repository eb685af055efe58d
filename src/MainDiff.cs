/*
 * Difficulty screen with the same drifting star background as the other menus, a back button, a
 * logo drawn as a button, and three buttons that pick a single-player map. Each difficulty sets
 * multiPlayer false in DataManager, loads MapSingle1, 2 or 3 and resets lives. Pausing or losing
 * focus stops time until the app returns.
 */
using UnityEngine;
using System.Collections.Generic;


public class MainDiff : MonoBehaviour {
	private GUIStyle guiRectStyle;
	public Texture Menu_Back;
	public Texture Menu_Easy;
	public Texture Menu_Medium;
	public Texture Menu_Hard;
	public Texture Menu_Logo;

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
			// Random spawn positions use integer ranges: x -13..12, y -9..8, z 15..19.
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
    	// The back button is fixed 20 px from the top-left corner, whatever the screen size.
    	if(GUI.Button (new Rect (20, 20, Menu_Back.width, Menu_Back.height), Menu_Back, guiRectStyle)){
			Application.LoadLevel("MainMenu");
		} 
		if(GUI.Button (new Rect (screenX * 0.47f-Menu_Logo.width*0.5f, screenY * 0.19f-Menu_Logo.height*0.5f, Menu_Logo.width, Menu_Logo.height), Menu_Logo, guiRectStyle)){
			// Clicking the logo ends this OnGUI pass early, so the difficulty buttons are skipped
			// for that event.
			return;
		}
		// Difficulty buttons are stacked at 56%, 73% and 90% of the screen height.
		if(GUI.Button (new Rect (screenX * 0.52f-Menu_Easy.width*0.5f, screenY * 0.56f-Menu_Easy.height*0.5f, Menu_Easy.width, Menu_Easy.height), Menu_Easy, guiRectStyle)){
			// With multiPlayer false, GUIDisplay labels the second player as the CPU.
			DataManager.getInstance().multiPlayer =false;
			Application.LoadLevel("MapSingle1");	
			// DataManager is shared across scenes, so the mode flag and reset lives carry into the
			// loaded map.
			DataManager.getInstance().lifeSystem.Reset();	
		}
		if(GUI.Button (new Rect (screenX * 0.52f-Menu_Medium.width*0.5f, screenY * 0.73f-Menu_Medium.height*0.5f, Menu_Medium.width, Menu_Medium.height), Menu_Medium, guiRectStyle)){
			DataManager.getInstance().multiPlayer =false;
			Application.LoadLevel("MapSingle2");
			DataManager.getInstance().lifeSystem.Reset();			
		}
		if(GUI.Button (new Rect (screenX * 0.52f-Menu_Hard.width*0.5f, screenY * 0.9f-Menu_Hard.height*0.5f, Menu_Hard.width, Menu_Hard.height), Menu_Hard, guiRectStyle)){
			DataManager.getInstance().multiPlayer =false;
			Application.LoadLevel("MapSingle3");
			DataManager.getInstance().lifeSystem.Reset();	
		}
    
}
	/// <summary>
	/// Time freezes while the app is paused or out of focus, and runs again when it comes back.
	/// </summary>
	void OnApplicationPause(bool paused){
			Time.timeScale = paused ? 0.0f : 1.0f;
	}
	void OnApplicationFocus(bool focused){
			Time.timeScale = focused ? 1.0f : 0.0f;
	}
}
