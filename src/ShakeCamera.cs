using UnityEngine;

/// <summary>
/// Sits on the main camera. DoShake jolts it by small random offsets for a fraction of a second
/// around where it stood, then puts it back exactly there.
/// </summary>
public class ShakeCamera : MonoBehaviour
{
    private float _shakeTimer;
    private float _shakeTime = 0.2f;
    private float _shakeAmount = 0.2f;
    private Vector3 _origin;

    public void DoShake()
    {
        // A shake that is still running keeps its origin, so hits in a row do not walk the
        // camera away.
        if (_shakeTimer <= 0)
        {
            _origin = transform.position;
        }
        _shakeTimer = _shakeTime;
    }

    void Update()
    {
        if (_shakeTimer > 0)
        {
            _shakeTimer -= 1 * Time.deltaTime;
            if (_shakeTimer <= 0)
            {
                transform.position = _origin;
            }
            else
            {
                transform.position = _origin + new Vector3(Random.Range(-_shakeAmount, _shakeAmount), Random.Range(-_shakeAmount, _shakeAmount), 0);
            }
        }
    }
}
