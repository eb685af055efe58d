/*
 * How-to-play screen with the same rising star background as the other menus. Its only button,
 * near the bottom centre, loads MainMenu.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainHow : MonoBehaviour {
	private GUIStyle guiRectStyle;
	public Texture Menu_Back;
	private float screenX;
	private float screenY;
	
	private List<ParticleSystem>_particleSystems;	
	
	public GUISkin mySkin;
	
	public ParticleSystem starsPrefab;
	
	void Update(){
		foreach (var item in _particleSystems) {
			item.transform.position += Vector3.up * 2.0f * Time.deltaTime;
			if (item.transform.position.y >= 9.0f) {
				// Stars at or above y 9 are moved back to a random point and parented under this
				// object.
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
    	

		// y is the screen height minus 1.5 × button height minus 10; for example, 480 px and a 40
		// px button give 480-60-10=410.
		if(GUI.Button (new Rect(screenX * 0.51f-Menu_Back.width*0.5f, screenY * 1.0f-Menu_Back.height*0.5f-Menu_Back.height-10.0f, Menu_Back.width, Menu_Back.height), Menu_Back, guiRectStyle)){
			Application.LoadLevel("MainMenu");
		}
}
}
