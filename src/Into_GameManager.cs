/*
 * Spawns a match under this object and runs its star drift and timed slow motion. Start places
 * player one against a CPU or a second player, according to DataManager's multiPlayer flag, then
 * the ball, the spiral and ten star particle systems. Update moves and recycles the stars, keeps
 * looking for the paddle scripts until they are found, and tints them while slowing time whenever
 * the slowTime flag is set.
 */
using UnityEngine;
using System.Collections.Generic;

public class Into_GameManager : MonoBehaviour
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
    void Start()
    {
        Transform playerOne;
        Transform playerTwo;
        Transform playerCPU;
        Transform ball;

        Transform spiral;
        // Reused for every placement: paddles at local x -13 and 13 with z 10, the ball at local
        // (0, 0, 10), and the spiral at z 30.
        Vector3 pos = new Vector3(-13, 0, 10);
        if (!DataManager.getInstance().multiPlayer)
        {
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

        ball = Instantiate(Ball, Vector3.zero, transform.rotation) as Transform;
        ball.transform.parent = transform;
        pos.x = 0;
        pos.y = 0;
        pos.z = 10;
        ball.transform.localPosition = pos;

        spiral = Instantiate(SpiralSpawner, Vector3.zero, Quaternion.LookRotation(Vector3.up)) as Transform;
        spiral.transform.parent = transform;
        pos.x = 0;
        pos.y = 0;
        pos.z = 30;
        spiral.transform.localPosition = pos;

        _particleSystems = new List<ParticleSystem>();
        for (int i = 0; i < 10; ++i)
        {
            // Integer Random.Range gives x -13..12, y -9..8 and z 20..29 in world space; stars are
            // left unparented until their first wrap.
            _particleSystems.Add(Instantiate(starsPrefab, new Vector3(Random.Range(-13, 13), Random.Range(-9, 9), Random.Range(20, 30)), transform.rotation) as ParticleSystem);
        }

    }

    void Update()
    {
        foreach (ParticleSystem system in _particleSystems)
        {
            system.transform.position += Vector3.up * 2 * Time.deltaTime;
            // Rising 2 units per scaled second, a star that reaches y 9 jumps to a new random spot
            // and becomes a child of this object, keeping that world position.
            if (system.transform.position.y >= 9)
            {
                system.transform.position = new Vector3(Random.Range(-13, 13), Random.Range(-9, 9), Random.Range(20, 30));
                system.transform.parent = transform;
            }
        }
        // Only one of p2 and p3 exists in a match, so those two are null-checked below while p1 is
        // used directly.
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
            // Time.deltaTime shrinks with timeScale, so at 0.5 the 1.5 on _slowGame runs out after
            // about 3 real seconds. Then the colors, the scale and the timer are restored and the
            // flag is cleared.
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
    }
}
