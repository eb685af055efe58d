/*
 * Moves a ball over a fixed field, bouncing it off the top and bottom edges and off paddles, and
 * ends a rally when it passes a side edge. Start caches the camera shake and a ball count before
 * Reset serves from the centre. Update moves, scores, bounces and clamps each frame, and
 * OnCollisionEnter reshapes the direction by paddle hit height. Score, lives and mute state go
 * through the DataManager singleton.
 */
using UnityEngine;

public class BallMovement : MonoBehaviour 
{
	/// <summary>
	/// Only ever set to -1 in the shown code, so serves and paddle returns build a leftward x
	/// before any flip.
	/// </summary>
	private int _direction = -1;
	private int _xSpeed = 5;
	private int _ySpeed = 5;
	private Vector3 _dirMovement;
    public Vector3 ballPosition;
	public float _movementSpeed = 7.0f;
    private GameManager gameManager;
    private BallMovement[] ballMovements; 
    private ShakeCamera _shakeCamera; 
    public int ballBounce;
    private float _trailTimer = 0.1f;

    public Transform hitPrefab;
    public AudioClip _hitWall;
    private Transform hitEffect;
	// Use this for initialization
	void Start () 
	{
        audio.clip = _hitWall;
        _shakeCamera = FindObjectOfType(typeof(ShakeCamera)) as ShakeCamera;
        // Counted once at Start; a count of 0 or 1 makes a ball that leaves the field reset rather
        // than be destroyed.
        ballMovements = FindObjectsOfType(typeof(BallMovement)) as BallMovement[];
        _direction = -1;
		Reset();
	}
	
	void Reset()
	{
        if (DataManager.getInstance().lifeSystem.getLivesPlayerOne() > 0 && DataManager.getInstance().lifeSystem.getLivesPlayerTwo() > 0)
        {
            transform.localPosition = new Vector3(0, 0, 10);
            _movementSpeed = 7.0f;
            ballBounce = 0;
            // Reset serves only while both players have lives. Integer Random.Range excludes its
            // top, so x is -1..-4 and y is -3..2; x=-2, y=2 normalizes to about (-0.71, 0.71), up
            // and to the left.
            _xSpeed = Random.Range(1, 5) * _direction;
            _ySpeed = Random.Range(-3, 3);

            _dirMovement = new Vector3(_xSpeed, _ySpeed, 0);
            _dirMovement.Normalize();
            animation.Play("BallSpawning");
        }
	}
	
	// Update is called once per frame
	void Update () 
    {
        ballPosition.y = gameObject.transform.position.y;
		transform.Translate(_dirMovement * _movementSpeed * Time.deltaTime, Space.World);


		// Passing x ±14 ends the rally; the two branches pass opposite flags to addScore and
		// addLife.
		if (transform.localPosition.x <= -14.0f)
		{
			_direction = -1;
            if (DataManager.getInstance().lifeSystem.getLivesPlayerOne() > 0 && DataManager.getInstance().lifeSystem.getLivesPlayerTwo() > 0)
            {
                DataManager.getInstance().scoreSystem.addScore(10, false);
                DataManager.getInstance().lifeSystem.addLife(-1, true);
            }

            if (ballMovements.Length <= 1)
            {
                Reset();
                // Zeroing the trail hides the streak from the edge to the centre; the countdown at
                // the end of Update restores 1.5 after 0.1 s.
                gameObject.GetComponentInChildren<TrailRenderer>().time = 0;
            }
            else
            {
                Destroy(gameObject);
            }
		}
		else if (transform.localPosition.x >= 14.0f)
		{
			_direction = -1;
            if (DataManager.getInstance().lifeSystem.getLivesPlayerOne() > 0 && DataManager.getInstance().lifeSystem.getLivesPlayerTwo() > 0)
            {
                DataManager.getInstance().scoreSystem.addScore(10, true);
                DataManager.getInstance().lifeSystem.addLife(-1, false);
            }
            if (ballMovements.Length <= 1)
            {
                Reset();
                gameObject.GetComponentInChildren<TrailRenderer>().time = 0;
            }
            else
            {
                Destroy(gameObject);
            }
		}

		if (transform.localPosition.y <= -9.0f || transform.localPosition.y >= 9.0f)
		{
			_dirMovement.y *= -1;
            _shakeCamera.DoShake();
            animation.PlayQueued("BallBounce");
            if (!DataManager.getInstance().ifSoundMuted)
            {
                audio.PlayOneShot(_hitWall);
            }
            hitEffect = Instantiate(hitPrefab, transform.position, Quaternion.LookRotation(Vector3.up)) as Transform;
		}


		// Pulling the ball back to ±8.8 keeps the next frame inside the band, so the wall test
		// above does not flip y again.
		if (transform.localPosition.y < -9.0f)
		{
			transform.localPosition = new Vector3(transform.localPosition.x, -8.8f, transform.localPosition.z);
		}

		if (transform.localPosition.y > 9.0f)
		{
			transform.localPosition = new Vector3(transform.localPosition.x, 8.8f, transform.localPosition.z);
		}

        if (gameObject.GetComponentInChildren<TrailRenderer>().time == 0)
        {
            _trailTimer -= 1 * Time.deltaTime;
            if (_trailTimer <= 0)
            {
                gameObject.GetComponentInChildren<TrailRenderer>().time = 1.5f;
                _trailTimer = 0.1f;
            }
        }
	}
	
	void OnCollisionEnter (Collision collision)
	{
		
		ContactPoint contact = collision.contacts[0];

		// Contact height against the paddle's renderer bounds picks the rebound: the lower half
		// draws y from Random.Range(0, -5) and the upper half from Random.Range(0, 5). Other
		// collider names keep the old _xSpeed.
		if (contact.point.y >= collision.gameObject.renderer.bounds.min.y && contact.point.y <= collision.gameObject.renderer.bounds.center.y)
		{
            if (collision.gameObject.name == "Player_1(Clone)")
            {
                // Example: a draw of 3 times -1 gives -3, and the flip at the end of this method
                // makes it positive, sending the ball right, away from player one.
                _xSpeed = Random.Range(1, 5) * _direction;
            }
            else if (collision.gameObject.name == "Player_2(Clone)" || collision.gameObject.name == "Player_CPU(Clone)")
            {
                _xSpeed = Random.Range(-1, -5) * _direction;
            }
            
			_ySpeed = Random.Range(0, -5);

			_dirMovement = new Vector3(_xSpeed, _ySpeed, 0);
			_dirMovement.Normalize();
		}
		else if (contact.point.y <= collision.gameObject.renderer.bounds.max.y && contact.point.y > collision.gameObject.renderer.bounds.center.y)
		{
            if (collision.gameObject.name == "Player_1(Clone)")
            {
                _xSpeed = Random.Range(1, 5) * _direction;
            }
            else if (collision.gameObject.name == "Player_2(Clone)" || collision.gameObject.name == "Player_CPU(Clone)")
            {
                _xSpeed = Random.Range(-1, -5) * _direction;
            }
			_ySpeed = Random.Range(0, 5);

			_dirMovement = new Vector3(_xSpeed, _ySpeed, 0);
			_dirMovement.Normalize ();
		}

        if (_shakeCamera)
        {
            _shakeCamera.DoShake();
            hitEffect = Instantiate(hitPrefab, transform.position, Quaternion.LookRotation(Vector3.up)) as Transform;
            animation.PlayQueued("BallBounce");
            if (!DataManager.getInstance().ifSoundMuted)
            {
                audio.PlayOneShot(_hitWall);
            }
        }

		// Runs on every collision, after any new direction is built; each hit also adds 0.5 to the
		// speed, so four hits take it from 7 to 9 until Reset.
		_dirMovement.x *= -1;
		_movementSpeed += 0.5f;
        ballBounce++;
	}

}
