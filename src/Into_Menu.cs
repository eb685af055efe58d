/*
 * Intro screen with ten star particle systems drifting upward behind IMGUI buttons that go to the
 * main menu or open external pages in the browser. Start spawns the stars at random points and
 * caches the screen size. Update moves each star up 2 units per second and respawns it once it
 * reaches y 9. Buttons sit at fixed fractions of the cached screen size, shifted by half their
 * texture width so they are centred.
 */
using UnityEngine;
using System.Collections.Generic;

public class Into_Menu : MonoBehaviour {
	private GUIStyle guiRectStyle;
	
	public Texture Menu_Play;
	public Texture Menu_More;
	public Texture Tanitim_BG;
	
	public Texture facebook_icon;
	public Texture twitter_icon;
	public Texture youtube_icon;
	
	private float screenX;
	private float screenY;
	
	
	/// <summary>
	/// Filled in Start, which Unity runs before the first Update that iterates this list.
	/// </summary>
	private List<ParticleSystem>_particleSystems;	
	
	public GUISkin mySkin;
	
	public ParticleSystem starsPrefab;
	
	
	void Update(){
		foreach (var item in _particleSystems) {
			// At 2 units per second, a star spawned at y -9 needs 9 s to reach the y 9 limit.
			item.transform.position += Vector3.up * 2.0f * Time.deltaTime;
			if (item.transform.position.y >= 9.0f) {
				// The integer Random.Range excludes its maximum, so x falls in -13..12, y in -9..8
				// and z in 15..19. The star is also parented under this object.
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
    
    	
		// Centred at 40% of the width. y is 1.03 × screen height minus 1.5 × button height minus
		// 10; for example, 480 px and an 80 px button give 494.4-120-10=364.4.
		if(GUI.Button (new Rect (screenX * 0.4f-Menu_Play.width*0.5f, screenY * 1.03f-Menu_Play.height*0.5f-Menu_Play.height-10.0f, Menu_Play.width, Menu_Play.height), Menu_Play, guiRectStyle)){
			Application.LoadLevel("MainMenu");
		}
		if(GUI.Button (new Rect (screenX * 0.6f-Menu_More.width*0.5f, screenY * 1.03f-Menu_More.height*0.5f-Menu_More.height-10.0f, Menu_More.width, Menu_More.height), Menu_More, guiRectStyle)){
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Example.Studio");
		}
		
		// The three social icons sit at 45%, 50% and 55% of the width, and each opens its own
		// page.
		if(GUI.Button (new Rect (screenX * 0.45f-twitter_icon.width*0.5f, screenY * 0.8f-twitter_icon.height*0.5f-twitter_icon.height-10.0f, twitter_icon.width, twitter_icon.height), twitter_icon, guiRectStyle)){
			Application.OpenURL("https://twitter.com/ExampleStudioGames");
		}
		
		if(GUI.Button (new Rect (screenX * 0.50f-youtube_icon.width*0.5f, screenY * 0.8f-youtube_icon.height*0.5f-youtube_icon.height-10.0f, youtube_icon.width, youtube_icon.height), youtube_icon, guiRectStyle)){
			Application.OpenURL("https://www.youtube.com/user/ExampleStudioGames");
		}
		
		if(GUI.Button (new Rect (screenX * 0.55f-facebook_icon.width*0.5f, screenY * 0.8f-facebook_icon.height*0.5f-facebook_icon.height-10.0f, facebook_icon.width, facebook_icon.height), facebook_icon, guiRectStyle)){
			Application.OpenURL("http://www.facebook.com/pages/ExampleStudio-Games/0000000000000000?ref=hl");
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
