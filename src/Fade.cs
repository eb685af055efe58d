using UnityEngine;

/// <summary>
/// The overlay's fade. GUIDisplay holds one and calls nothing on it.
/// </summary>
public class Fade : MonoBehaviour
{
}
