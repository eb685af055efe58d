/*
 * Draws the in-game overlay with IMGUI: a pause button while GS is Play, a pause menu while GS is
 * Pause, and either lives and combo labels or a winner banner, depending on the lives held by
 * DataManager's lifeSystem. Pausing sets Time.timeScale to 0 and darkens Black_screen. Every way
 * out of the pause menu sets timeScale back to 1 first. Update counts _restartTimer down while
 * either player has no lives left, and OnGUI shows that count. At zero the level reloads and lives
 * are reset. Screen size is read once, in Start.
 */
using UnityEngine;

public class GUIDisplay : MonoBehaviour {
	public GameState GS;
	
	private	float screenX;
	private	float screenY;
	
	public GUISkin mySkin;
	private GUIStyle guiRectStyle;
	
	public Fade _fade;
	public Texture Pause_btn;
	public Texture Resume_btn;
	public Texture Replay_btn;
	public Texture Main_btn;
	public GUITexture Black_screen;
	public BallMovement ballMovement;
	
	void Start(){
		SCREENSETTING();
	}
	
	/// <summary>
	/// Layout in OnGUI uses these cached sizes. The fresh GUIStyle has no background, so buttons
	/// show only their textures.
	/// </summary>
	void SCREENSETTING(){
		screenX = Screen.width;
		screenY = Screen.height;
		guiRectStyle = new GUIStyle();
		guiRectStyle.border = new RectOffset(0, 0, 0, 0);
	}
	
	void OnGUI(){
		
		GUI.skin = mySkin;
		
		// The Play and Pause checks are separate ifs, so a click that switches to Pause also draws
		// the pause menu in the same pass.
		if (GS==GameState.Play){
			if(GUI.Button (new Rect (10,10, Pause_btn.width, Pause_btn.height), Pause_btn, guiRectStyle)){ 
						Black_screen.color = new Color(0,0,0,0.4f);
						GS = GameState.Pause ;
						Time.timeScale = 0.0f;
					}
		}
		
		if (GS==GameState.Pause){
			
			// Replay is centred vertically, Main sits 10 px below it and Resume 10 px above it.
			// For example, on a 480 px tall screen with 50 px textures, Replay is at y 215, Main
			// at 240+25+10=275 and Resume at 240-25-50-10=155.
			if(GUI.Button (new Rect(screenX * 0.5f-Main_btn.width *0.5f, screenY * 0.5f +Replay_btn.height *0.5f+10.0f , Main_btn.width, Main_btn.height), Main_btn, guiRectStyle)){
				// Time.timeScale is global and survives scene loads, so it is restored before
				// leaving a paused game.
				Time.timeScale = 1.0f;
				Application.LoadLevel("MainMenu");
			}
			
			if(GUI.Button (new Rect(screenX * 0.5f-Replay_btn.width *0.5f, screenY * 0.5f -Replay_btn.height *0.5f , Replay_btn.width, Replay_btn.height), Replay_btn, guiRectStyle)){
				Time.timeScale = 1.0f;
				// Reloads the current scene by index, then resets lives so the new round starts
				// full.
				Application.LoadLevel(Application.loadedLevel);
				DataManager.getInstance().lifeSystem.Reset();
			}
			
			if(GUI.Button (new Rect(screenX * 0.5f-Resume_btn.width *0.5f, screenY * 0.5f -Replay_btn.height *0.5f-Resume_btn.height-10.0f , Resume_btn.width, Resume_btn.height), Resume_btn, guiRectStyle)){
				Time.timeScale = 1.0f;
				GS = GameState.Play;
				Black_screen.color = new Color(0,0,0,0.0f);
			}
		}
		// Normal labels show only while both players have lives. Otherwise, player one at zero is
		// checked first, so if both reach zero it reports Player Two.
		if(DataManager.getInstance().lifeSystem.getLivesPlayerOne()>0 && DataManager.getInstance().lifeSystem.getLivesPlayerTwo()>0){
			if(DataManager.getInstance().multiPlayer){
				GUI.Label(new Rect (screenX * 0.19f-Pause_btn.width*0.5f , screenY * 0.05f +10.0f, 500, 500),"Player One Lives:"+DataManager.getInstance().lifeSystem.getLivesPlayerOne());
				GUI.Label(new Rect (screenX * 0.87f-Pause_btn.width*0.5f , screenY * 0.05f +10.0f, 500, 500),"Player Two Lives:"+DataManager.getInstance().lifeSystem.getLivesPlayerTwo());
			}else{
				GUI.Label(new Rect (screenX * 0.19f-Pause_btn.width*0.5f , screenY * 0.05f +10.0f, 500, 500),"Your Lives:"+DataManager.getInstance().lifeSystem.getLivesPlayerOne());
				GUI.Label(new Rect (screenX * 0.87f-Pause_btn.width*0.5f , screenY * 0.05f +10.0f, 500, 500),"CPU Lives:"+DataManager.getInstance().lifeSystem.getLivesPlayerTwo());
			}
			// The ball is looked up on each pass, and its ballBounce count is shown as the combo.
			ballMovement = FindObjectOfType(typeof(BallMovement)) as BallMovement;
			GUI.Label(new Rect (screenX * 0.5f-Pause_btn.width*0.5f , screenY * 0.8f +10.0f, 500, 500),"Combo:"+ballMovement.ballBounce);
		}else if (DataManager.getInstance().lifeSystem.getLivesPlayerOne() <=0){
			GUI.Label(new Rect (screenX * 0.45f-Pause_btn.width*0.5f , screenY * 0.2f +10.0f, 500, 500),"Player Two Wins!");
			// The F0 format rounds, so 4.6 seconds shows as 5.
			GUI.Label(new Rect (screenX * 0.45f-Pause_btn.width*0.5f , screenY * 0.25f +10.0f, 500, 500),"Next Game is starting in "+ _restartTimer.ToString("F0")+ " seconds");
		}else if (DataManager.getInstance().lifeSystem.getLivesPlayerTwo() <=0){
			GUI.Label(new Rect (screenX * 0.45f-Pause_btn.width*0.5f , screenY * 0.2f +10.0f, 500, 500),"Player One Wins!");
			GUI.Label(new Rect (screenX * 0.45f-Pause_btn.width*0.5f , screenY * 0.25f +10.0f, 500, 500),"Next Game is starting in "+ _restartTimer.ToString("F0")+ " seconds");
		}
}

	/// <summary>
	/// Seconds left before the automatic restart, counted down by Update.
	/// </summary>
	private float _restartTimer = 5.0f;
	void Update(){
		// The Menu key and Escape (the Android back key) both leave for the main menu with lives
		// reset and time running, also from the pause menu.
		if (Input.GetKeyDown(KeyCode.Menu)) {
			Time.timeScale = 1.0f;
			 Application.LoadLevel("MainMenu");
			DataManager.getInstance().lifeSystem.Reset();
		}
		if (DataManager.getInstance().lifeSystem.getLivesPlayerOne() <=0 || DataManager.getInstance().lifeSystem.getLivesPlayerTwo() <=0) {
			// Scaled deltaTime is used, so the countdown stops while timeScale is 0.
			_restartTimer -= 1.0f * Time.deltaTime;
			
			if (_restartTimer <= 0.0f) {
				// The timer goes back to 5 s, and the reload with reset lives clears the
				// zero-lives condition.
				this._restartTimer = 5.0f;
				
				 Application.LoadLevel(Application.loadedLevel);
				DataManager.getInstance().lifeSystem.Reset();
			}
		}
		if(Input.GetKeyDown(KeyCode.Escape)){
			Time.timeScale = 1.0f;
			Application.LoadLevel("MainMenu");
			DataManager.getInstance().lifeSystem.Reset();
		}
	}
}
