/*
 * Base paddle component holding move speed and colours. On Start, speed depends on the loaded
 * scene index: 20 for 5, 30 for 6, 40 for 7, otherwise the inspector value. originalSpeed keeps
 * the unslowed value, which subclasses restore when a slow ends.
 */
using UnityEngine;

public class Player : MonoBehaviour
{

    public float moveSpeed = 10;
    public float originalSpeed = 10;

    public Color defaultColor = new Color(0.0f, 0.664f, 1f, 1);
    public Color slowColor = new Color(0.92f, 0f, 1f, 1);

    protected virtual void Start () {
        if (Application.loadedLevel == 5) {
            moveSpeed = 20;
            originalSpeed = 20;
        }

        if (Application.loadedLevel == 6) {
            moveSpeed = 30;
            originalSpeed = 30;
        }

        if (Application.loadedLevel == 7) {
            moveSpeed = 40;
            originalSpeed = 40;
        }

    }

}
