/*
 * Builds a match and runs its scene-wide effects. Start spawns player one with either a CPU or a
 * second player, depending on DataManager's multiPlayer flag, then the ball and the spiral, all
 * parented to this object, plus ten star particle systems. Update drifts and recycles the stars,
 * looks up the paddle scripts, and runs the timed slow motion requested through the slowTime flag.
 * It also keeps the screen awake and loads MainMenu on the Menu key.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameManager : MonoBehaviour 
{
    private List<ParticleSystem> _particleSystems;
	public Transform PlayerOne;
    public Transform PlayerTwo;
    public Transform PlayerCPU;
	public Transform Ball; 
	public Transform SpiralSpawner;
    public ParticleSystem starsPrefab;
    private PlayerOne p1;
    private PlayerTwo p2;
    private CPUScript p3;
    private float _slowGame = 1.5f;

    public Color defaultColor = new Color(0, 0.664f, 1, 1);
    public Color slowColor = new Color(0.92f, 0, 1, 1);
	// Use this for initialization
	void Start () 
    {
        Transform playerOne;
        Transform playerTwo;
        Transform playerCPU;
        Transform ball;

        Transform spiral;
        // One vector is reused for every placement: paddles go at local x -13 and 13 with z 10,
        // the ball at local (0, 0, 10), and the spiral at z 30.
        Vector3 pos = new Vector3(-13, 0, 10);
        if (!DataManager.getInstance().multiPlayer)
        {
            // Instantiated at the world origin, then parented and given a local position, so
            // placement follows this object's transform.
            playerOne = Instantiate(PlayerOne, Vector3.zero, transform.rotation) as Transform;
            playerOne.transform.parent = transform;
            pos.x = -13;
            playerOne.transform.localPosition = pos;

            playerCPU = Instantiate(PlayerCPU, Vector3.zero, transform.rotation) as Transform;
            playerCPU.transform.parent = transform;
            pos.x = 13;
            playerCPU.transform.localPosition = pos;
        }
        else
        {
            playerOne = Instantiate(PlayerOne, Vector3.zero, transform.rotation) as Transform;
            playerOne.transform.parent = transform;
            pos.x = -13;
            playerOne.transform.localPosition = pos;

            playerTwo = Instantiate(PlayerTwo, Vector3.zero, transform.rotation) as Transform;
            playerTwo.transform.parent = transform;
            pos.x = 13;
            playerTwo.transform.localPosition = pos;

        }

		ball = Instantiate (Ball, Vector3.zero, transform.rotation) as Transform;
		ball.transform.parent = transform;
        pos.x = 0;
        pos.y = 0;
        pos.z = 10;
		ball.transform.localPosition = pos;

		spiral = Instantiate (SpiralSpawner, Vector3.zero, Quaternion.LookRotation(Vector3.up)) as Transform;
		spiral.transform.parent = transform;
        pos.x = 0;
        pos.y = 0;
        pos.z = 30;
		spiral.transform.localPosition = pos;

        _particleSystems = new List<ParticleSystem>();
        for (int i = 0; i < 10; ++i)
        {
            // Star positions use integer Random.Range, so x is -13..12, y is -9..8 and z is
            // 20..29, in world space; the stars are not parented here.
            _particleSystems.Add(Instantiate(starsPrefab, new Vector3(Random.Range(-13, 13), Random.Range(-9, 9), Random.Range(20, 30)), transform.rotation) as ParticleSystem);
        }
    
	}

	void Update ()
	{
        foreach (ParticleSystem system in _particleSystems)
        {
            // Stars rise 2 units per second of scaled time. On reaching y 9, a star moves to a new
            // random spot and becomes a child of this object, keeping its world position.
            system.transform.position += Vector3.up * 2 * Time.deltaTime;
            if (system.transform.position.y >= 9)
            {
                system.transform.position = new Vector3(Random.Range(-13, 13), Random.Range(-9, 9), Random.Range(20, 30));
                system.transform.parent = transform;
            }
        }
        // Looked up again each frame until found. In a single-player match p2 stays null and in a
        // two-player match p3 does, which is why only those two are null-checked below.
        if (p1 == null)
        {
            p1 = FindObjectOfType(typeof(PlayerOne)) as PlayerOne;
        }
        if (p2 == null)
        {
            p2 = FindObjectOfType(typeof(PlayerTwo)) as PlayerTwo;
        }
        if (p3 == null)
        {
            p3 = FindObjectOfType(typeof(CPUScript)) as CPUScript;
        }
        if (DataManager.getInstance().slowTime)
        {
            p1.renderer.material.color = slowColor;
            if (p2 != null)
            {
                p2.renderer.material.color = slowColor;
            }
            if (p3 != null)
            {
                p3.renderer.material.color = slowColor;
            }
            // Time.deltaTime is scaled by timeScale, so at 0.5 the 1.5 counted off here lasts
            // about 3 real seconds before the colors and speed return to normal and the timer is
            // refilled.
            Time.timeScale = 0.5f;
            _slowGame -= 1.0f * Time.deltaTime;
            if (_slowGame <= 0.0f)
            {
                p1.renderer.material.color = defaultColor;
                if (p2 != null)
                {
                    p2.renderer.material.color = defaultColor;
                }
                if (p3 != null)
                {
                    p3.renderer.material.color = defaultColor;
                }
                DataManager.getInstance().slowTime = false;
                Time.timeScale = 1.0f; 
                _slowGame = 1.5f;
            }
        }

        // Keep the screen ON
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        //Android
        if (Input.GetKeyDown(KeyCode.Menu))
        {
            Application.LoadLevel("MainMenu");
        }
	}

    void OnApplicationPause(bool paused)
    {
        // Freezes the game while the app is paused or out of focus, and runs it again when it
        // comes back.
        Time.timeScale = paused ? 0 : 1;
    }

    void OnApplicationFocus(bool focused)
    {
        // Regaining focus sets the scale to 1 even during slow motion; while slowTime is still
        // set, the next Update puts 0.5 back.
        Time.timeScale = focused ? 1 : 0;
    }
}
