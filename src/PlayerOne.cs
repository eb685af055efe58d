/*
 * Moves player one's paddle vertically from the W and S keys and from touches on the left half of
 * the screen, keeping it within ±9 local y. The shared singleton flags, set elsewhere when an
 * upgrade is picked up, change the behaviour. While the reverse flag is on, directions swap, the
 * paddle is tinted green, and a 5-second per-instance timer clears the flag. While the slow flag
 * is on, speed is halved from originalSpeed and the paddle is tinted red for 5 seconds.
 */
using UnityEngine;

public class PlayerOne : Player {
    
    public float speed;
    public int frac;

    private float fracScreenWidth;
    private float widthMinusFrac;
    private  Vector2 touchCache;

    private Vector3 Player_1Pos;
    private bool touched;

    private int screenHeight, screenWidth;

    private float _reverseTimer = 5;
    private float _slowTimer = 5;

	protected override void Start () {
        // base.Start runs first, so the level-dependent speeds are set before anything else.
        base.Start();
        // A frac of 0 is replaced with 1, so the division below never divides by zero.
        if (frac == 0) 
            frac = 1;
               
        screenHeight = Screen.height;
        screenWidth = Screen.width;
        
        // This is integer division, so a width of 1920 with frac 7 gives 274, not 274.28.
        fracScreenWidth = screenWidth / frac;
        widthMinusFrac = screenWidth - fracScreenWidth;

        Player_1Pos = this.transform.position;

    }
	
	void Update()
    {
        if (DataManager.getInstance().reverseKeysPlayerOne == false) {
            // W is tested first, so when both keys are held, W wins and S is ignored.
            if (Input.GetKey(KeyCode.W))
            {
                // The bound is checked before moving, so a paddle at 8.9 with speed 10 and a 0.02
                // s frame ends at 9.1 and then stops.
                if (this.transform.localPosition.y <= 9)
                {
                    this.transform.position += Vector3.up * moveSpeed * Time.deltaTime;
                }
             }
             else if (Input.GetKey(KeyCode.S))
             {
                 if (this.transform.localPosition.y >= -9)
                 {
                    this.transform.position -= Vector3.up * moveSpeed * Time.deltaTime;
                 }
             }

        //For multi tounch controll:

        foreach (Touch finger1 in Input.touches)
        {
                // Only the first touch on the left half is read. Below half the screen height it
                // moves down, and above it moves up.

                if (finger1.position.x < Screen.width / 2)
                {
                    // The midline comes from integer division, and a touch exactly on it moves
                    // neither way.
                    if (finger1.position.y < Screen.height / 2)
                    {
                        if (this.transform.localPosition.y >= -9)
                        {
                            this.transform.position -= Vector3.up * moveSpeed * Time.deltaTime;
                        }
                    }
                    if (finger1.position.y > Screen.height / 2)
                    {
                        if (this.transform.localPosition.y <= 9)
                        {
                            this.transform.position += Vector3.up * moveSpeed * Time.deltaTime;
                        }
                    }
                    // The loop stops after the first left-half touch, so other fingers do not add
                    // extra steps in the same frame.
                    break;
                }
            }
        }
        else if (DataManager.getInstance().reverseKeysPlayerOne == true) {

            // The tint is reapplied every frame, so it comes back after the slow branch below
            // resets the colour.
            this.gameObject.renderer.material.color = Color.green;

            // In reversed mode, S moves up and W moves down, with the same ±9 limits.
            if (Input.GetKey(KeyCode.S))
            {
                if (this.transform.localPosition.y <= 9)
                {
                    this.transform.position += Vector3.up * moveSpeed * Time.deltaTime;
                }
            }
            else if (Input.GetKey(KeyCode.W))
            {
                if (this.transform.localPosition.y >= -9)
                {
                    this.transform.position -= Vector3.up * moveSpeed * Time.deltaTime;
                }
            }

            // Touch halves are swapped too: the lower half moves up and the upper half moves down.
            foreach (Touch finger1 in Input.touches)
            {
                if (finger1.position.x < Screen.width / 2)
                {
                    if ( finger1.position.y < Screen.height / 2 )
                    {
                        if (this.transform.localPosition.y <= 9)
                        {
                            this.transform.position += Vector3.up * moveSpeed * Time.deltaTime;
                        }
                    }
                    if (finger1.position.y > Screen.height / 2)
                    {
                        if (this.transform.localPosition.y >= -9)
                        {
                            this.transform.position -= Vector3.up * moveSpeed * Time.deltaTime;
                        }
                    }
                    break;
                }
            }

            // The timer runs only while reversed, and setting the flag again before expiry does
            // not restart it.
            _reverseTimer -= 1 * Time.deltaTime;
            if (_reverseTimer <= 0)
            {
                DataManager.getInstance().reverseKeysPlayerOne = false;
                _reverseTimer = 5;
                this.gameObject.renderer.material.color = defaultColor;
            }

        }

        // Speed is recomputed from originalSpeed each frame, so halving never compounds (20
        // becomes 10, not 5). Because this runs after movement, the first slowed frame still moves
        // at full speed. The red tint also overrides the green one.
        if (DataManager.getInstance().slowPlayerOne == true) {
            this.gameObject.renderer.material.color = Color.red;
            moveSpeed = originalSpeed / 2;
            _slowTimer -= 1 * Time.deltaTime;
            if (_slowTimer <= 0)
            {
                DataManager.getInstance().slowPlayerOne = false;
                // The paddle returns to its level speed and, if it is still reversed, is re-tinted
                // green on the next frame.
                moveSpeed = originalSpeed;
                _slowTimer = 5;
                this.gameObject.renderer.material.color = defaultColor;
            }
        }
    
    }
}
