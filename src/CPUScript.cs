/*
 * Drives an AI paddle that chases the ball vertically when it is within 14 units, keeps the paddle
 * inside ±9 local y, and pulls it toward the centre line every frame. Its speed comes from
 * whichever Player component the scene search finds first. It also counts down the shared
 * player-two slow flag, tinting the paddle red and clearing the flag after 5 seconds.
 */
using UnityEngine;

public class CPUScript : MonoBehaviour {

    public BallMovement ballmovement;
    public Player playerCPU;

    private float _slowTimer = 5;

    public Color defaultColor = new Color(0.0f, 0.664f, 1f, 1);
    public Color slowColor = new Color(0.92f, 0f, 1f, 1);

	void Start () {
        // FindObjectOfType returns a single object, so with two balls in play only the one found
        // here is tracked.
        ballmovement = FindObjectOfType(typeof(BallMovement)) as BallMovement;
        playerCPU = FindObjectOfType(typeof(Player)) as Player;

    }


	void Update () {
        float _distance = Vector3.Distance(ballmovement.transform.position, this.transform.position);
        // Outside 14 units the paddle does not chase and only the centring drift below moves it.
        if (_distance <= 14)
        {
            if (ballmovement.transform.position.y >= this.transform.position.y)
            {
                // The check runs before the move, so one frame's step can carry the paddle
                // slightly past 9.
                if (this.transform.localPosition.y <= 9)
                {
                    this.transform.Translate(new Vector3(0, playerCPU.moveSpeed - 2, 0) * Time.deltaTime);
                }
            }
            else
            {
                if (this.transform.localPosition.y >= -9)
                {
                    this.transform.Translate(new Vector3(0, -playerCPU.moveSpeed - 2, 0) * Time.deltaTime);
                }
            }
        }

        // The paddle drifts toward 0 at 4 units per second; at exactly 0 it takes the downward
        // branch.
        if (this.transform.localPosition.y < 0)
        {
            this.transform.Translate(new Vector3(0, 4, 0) * Time.deltaTime);
        }
        else
        {
            this.transform.Translate(new Vector3(0, -4, 0) * Time.deltaTime);
        }

        // This only tints and times the effect; the speed used above is not halved here.
        if (DataManager.getInstance().slowPlayerTwo == true)
        {
            this.gameObject.renderer.material.color = Color.red;

            _slowTimer -= 1 * Time.deltaTime;
            if (_slowTimer <= 0)
            {
                DataManager.getInstance().slowPlayerTwo = false;
                _slowTimer = 5;
                this.gameObject.renderer.material.color = defaultColor;
            }

        }
    }
}
