/*
 * Mirrors player one's paddle logic with the Up and Down arrow keys and touches on the right half
 * of the screen. It inherits Player.Start, so the level speeds apply. The shared reverse and slow
 * flags for player two swap directions or halve speed, each timed by its own 5-second per-instance
 * timer and shown by a green or red tint.
 */
using UnityEngine;

public class PlayerTwo : Player {

    private float _reverseTimer = 5;
    private float _slowTimer = 5;

    void Update()
    {
        if (DataManager.getInstance().reverseKeysPlayerTwo == false)
        {
            // Up is tested first, so when both arrows are held, Up wins.
            if (Input.GetKey(KeyCode.UpArrow))
            {
                // The bound check comes before the step, so the paddle can end slightly beyond ±9.
                if (this.transform.localPosition.y <= 9)
                {
                    this.transform.position += Vector3.up * moveSpeed * Time.deltaTime;
                }
            }
            else if (Input.GetKey(KeyCode.DownArrow))
            {
                if (this.transform.localPosition.y >= -9)
                {
                    this.transform.position -= Vector3.up * moveSpeed * Time.deltaTime;
                }
            }

            //For multi tounch controll:

            foreach (Touch finger1 in Input.touches)
            {
                // The right half is x strictly greater than half the width, so a touch on the
                // midline controls neither paddle.
                if (finger1.position.x > Screen.width / 2)
                {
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
                    // Only the first right-half touch is used each frame.
                    break;
                }
            }
        }
        else
        {
            // Reapplied every frame, so the green tint survives the slow branch resetting the
            // colour.
            this.gameObject.renderer.material.color = Color.green;

            // Reversed: Down moves up and Up moves down.
            if (Input.GetKey(KeyCode.DownArrow))
            {
                if (this.transform.localPosition.y <= 9)
                {
                    this.transform.position += Vector3.up * moveSpeed * Time.deltaTime;
                }
            }
            else if (Input.GetKey(KeyCode.UpArrow))
            {
                if (this.transform.localPosition.y >= -9)
                {
                    this.transform.position -= Vector3.up * moveSpeed * Time.deltaTime;
                }
            }

            // Touch halves are swapped: the lower half moves up and the upper half moves down.
            foreach (Touch finger1 in Input.touches)
            {
                if (finger1.position.x > Screen.width / 2)
                {
                    if (finger1.position.y < Screen.height / 2)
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

            // Counts down only while reversed, and re-triggering before expiry keeps the remaining
            // time.
            _reverseTimer -= 1 * Time.deltaTime;
            if (_reverseTimer <= 0)
            {
                DataManager.getInstance().reverseKeysPlayerTwo = false;
                _reverseTimer = 5;
                this.gameObject.renderer.material.color = defaultColor;
            }

        }

        // CPUScript counts down this same flag with its own timer, so whichever object reaches 0
        // first clears it. Speed is recomputed from originalSpeed, so halving does not compound.
        if (DataManager.getInstance().slowPlayerTwo == true)
        {
            this.gameObject.renderer.material.color = Color.red;
            moveSpeed = originalSpeed / 2;
            _slowTimer -= 1 * Time.deltaTime;
            if (_slowTimer <= 0)
            {
                DataManager.getInstance().slowPlayerTwo = false;
                moveSpeed = originalSpeed;
                _slowTimer = 5;
                this.gameObject.renderer.material.color = defaultColor;
            }
        }

    }
}
