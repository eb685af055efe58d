/*
 * Pickup that starts at local (0, 0, 12) and drifts in a random normalized direction at 4 units
 * per second. It bounces between y -10 and 10 and destroys itself after 10 seconds. On contact, it
 * picks its effect by comparing its own clone name and changes the touching object's scale, spawns
 * a ball, or sets DataManager flags that PlayerOne, PlayerTwo and CPUScript read. It then destroys
 * itself and plays the pickup sound unless sound is muted.
 */
using UnityEngine;

public class Upgrade : MonoBehaviour {

    private int _direction = -1;
    private Vector3 _dirMovement;
    public float _movementSpeed;

    private int _xSpeed= 5;
    private int _ySpeed = 5;

    private float _autoDestroy = 10.0f;

    public AudioClip pickUp;

    public Transform Ball;

    private BallMovement[] ballMovements;
    public BallMovement ballmovement;


	void Start () {
        audio.clip = pickUp;

        ballmovement = FindObjectOfType(typeof(BallMovement)) as BallMovement;
        ballMovements = FindObjectsOfType(typeof(BallMovement)) as BallMovement[];

        // Start runs after the spawner has set the local position, so this z of 12 replaces the
        // spawner's 20.
        this.transform.localPosition = new Vector3(0, 0, 12);
        _movementSpeed = 4.0f;

        // Integer Random.Range excludes the maximum, giving -5 to 4; negating it makes x range
        // from -4 to 5. For example, a draw of 3 and 4 becomes (-3, 4), which normalizes to (-0.6,
        // 0.8).
        _xSpeed = Random.Range(-5, 5) * _direction;
        _ySpeed = Random.Range(-5, 5);

        _dirMovement = new Vector3(_xSpeed, _ySpeed, 0);
        // If both draws are 0, normalizing leaves a zero vector and the pickup does not move.
        _dirMovement.Normalize();

        animation.Play("UpgradeSpawning");
	}
	

	void Update () {

        this.transform.Translate(_dirMovement * _movementSpeed * Time.deltaTime, Space.World);

        // Crossing either edge flips the vertical direction and queues the bounce animation after
        // the current one.
        if (this.transform.localPosition.y <= -10 || this.transform.localPosition.y >= 10 )
        {
            _dirMovement.y *= -1;
            animation.PlayQueued("UpgradeBounce");
        }

        // The pickup removes itself after 10 seconds if nothing touches it.
        _autoDestroy -= 1 * Time.deltaTime;
        if (_autoDestroy <= 0)
        {
            Destroy(this.gameObject);
        }

    }

    void OnCollisionEnter(Collision collision)
    {
        if (this.gameObject.name == "Upgrade_BiggerPaddle(Clone)")
        {
            // The object that touched it grows by 0.5 in y only while it is under 2.5, so 1 grows
            // to 1.5, 2, and then 2.5, and stops.
            if (collision.gameObject.transform.localScale.y < 2.5f)
            {
                collision.gameObject.transform.localScale += new Vector3(0f, 0.5f, 0f);
            }
        }
        else if (this.gameObject.name == "Upgrade_ExtraBullet(Clone)")
        {   
            // Counts the balls at pickup, so an extra ball taken since this one spawned counts too.
            ballMovements = FindObjectsOfType(typeof(BallMovement)) as BallMovement[];
            // A new ball appears at the toucher's position only while fewer than two balls exist.
            if (ballMovements.Length < 2)
            {
                Instantiate(Ball, collision.gameObject.transform.position, this.transform.rotation);
            }
        }
        else if (this.gameObject.name == "Upgrade_ExtraLife(Clone)")
        {
            // Effects tied to a player match exact clone names, so any other object touching this
            // pickup changes nothing.
            if (collision.gameObject.name == "Player_1(Clone)")
            {
                DataManager.getInstance().lifeSystem.addLife(1, true);
            }
            else if (collision.gameObject.name == "Player_2(Clone)" ||  collision.gameObject.name == "Player_CPU(Clone)")
            {
                DataManager.getInstance().lifeSystem.addLife(1, false);
            }
        }
        else if (this.gameObject.name == "Upgrade_ReverseControls(Clone)")
        {
            if (collision.gameObject.name == "Player_1(Clone)" )
            {
                DataManager.getInstance().reverseKeysPlayerOne = true;
            }
            else if (collision.gameObject.name == "Player_2(Clone)"|| collision.gameObject.name == "Player_CPU(Clone)")
            {
                DataManager.getInstance().reverseKeysPlayerTwo = true;
            }
        }

        else if (this.gameObject.name == "Upgrade_SlowEnemy(Clone)")
        {
            // This effect targets the opponent: player one's pickup slows player two, and the
            // player-two or CPU paddle's pickup slows player one.
            if (collision.gameObject.name == "Player_1(Clone)")
            {
                DataManager.getInstance().slowPlayerTwo = true;
            }
            else if (collision.gameObject.name == "Player_2(Clone)" || collision.gameObject.name == "Player_CPU(Clone)")
            {
                DataManager.getInstance().slowPlayerOne = true;
            }
        }

        else if (this.gameObject.name == "Upgrade_SlowTime(Clone)")
        {
            // This flag is set whatever object touched the pickup.
            DataManager.getInstance().slowTime = true;
        }

        else if (this.gameObject.name == "Upgrade_SmallerPaddle(Clone)")
        {
            // The paddle shrinks by 0.5 only while it is above 1.5, so 2.5 shrinks to 2 and then
            // 1.5, and stops.
            if (collision.gameObject.transform.localScale.y > 1.5f)
            {
                collision.gameObject.transform.localScale -= new Vector3(0f, 0.5f, 0f);
            }
        }

        // Destroy is deferred to the end of the frame, so the code below still runs. The sound
        // plays on an object of its own, since this one's source goes with it.
        Destroy(this.gameObject);

        if (!DataManager.getInstance().ifSoundMuted)
        {
            AudioSource.PlayClipAtPoint(pickUp, transform.position);
        }


    }
}
