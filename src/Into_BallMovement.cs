/*
 * Moves a ball across the play field, scoring when it passes a side edge and rebounding off
 * paddles with a direction chosen by hit height. Reaching the top or bottom edge only clamps the
 * position, with no bounce, shake or sound. Start caches the camera shake and a count of
 * BallMovement components, then Reset serves from the centre. Update moves the ball and scores,
 * and OnCollisionEnter reshapes the direction.
 */
using UnityEngine;

public class Into_BallMovement : MonoBehaviour
{
    /// <summary>
    /// Start overwrites this with -1 before Reset first reads it, and Update also only ever writes
    /// -1.
    /// </summary>
    private int _direction = 10;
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
    void Start()
    {
        audio.clip = _hitWall;
        _shakeCamera = FindObjectOfType(typeof(ShakeCamera)) as ShakeCamera;
        // Counts BallMovement components, not this type, and only once at Start; when that count
        // is 0 or 1, a ball leaving the field is reset rather than destroyed.
        ballMovements = FindObjectsOfType(typeof(BallMovement)) as BallMovement[];
        _direction = -1;
        Reset();
    }

    void Reset()
    {
        // Serves only while both players have lives left. x from Random.Range(1, 5) times -1 is
        // -1..-4 and y is -3..2; for example, (-4, 0) normalizes to (-1, 0), straight left.
        if (DataManager.getInstance().lifeSystem.getLivesPlayerOne() > 0 && DataManager.getInstance().lifeSystem.getLivesPlayerTwo() > 0)
        {
            transform.localPosition = new Vector3(0, 0, 10);
            _movementSpeed = 7.0f;
            ballBounce = 0;
            _xSpeed = Random.Range(1, 5) * _direction;
            _ySpeed = Random.Range(-3, 3);

            _dirMovement = new Vector3(_xSpeed, _ySpeed, 0);
            _dirMovement.Normalize();
            animation.Play("BallSpawning");
        }
    }

    // Update is called once per frame
    void Update()
    {
        ballPosition.y = gameObject.transform.position.y;
        transform.Translate(_dirMovement * _movementSpeed * Time.deltaTime, Space.World);


        // Side edges at x ±14 end the rally. The left and right branches pass opposite flags to
        // addScore and addLife, and do so only while both players have lives.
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
                // the end of Update sets it back to 1.5 after 0.1 s.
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


        // Here the edges only clamp y to ±8.8 and _dirMovement.y is not flipped, so the ball runs
        // along the edge until a collision sets a new direction.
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

    void OnCollisionEnter(Collision collision)
    {

        ContactPoint contact = collision.contacts[0];

        // Contact height against the paddle's renderer bounds picks the rebound: the lower half
        // draws y from Random.Range(0, -5) and the upper half from Random.Range(0, 5). A contact
        // outside both keeps the old direction, and other collider names keep _xSpeed.
        if (contact.point.y >= collision.gameObject.renderer.bounds.min.y && contact.point.y <= collision.gameObject.renderer.bounds.center.y)
        {
            if (collision.gameObject.name == "Player_1(Clone)")
            {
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
            _dirMovement.Normalize();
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

        // After the new direction is built, x is flipped, so an _xSpeed of -3 from player one
        // turns positive and heads right. Each hit also adds 0.5 to the speed, so 7 becomes 8
        // after two hits.
        _dirMovement.x *= -1;
        _movementSpeed += 0.5f;
        ballBounce++;
    }

}
