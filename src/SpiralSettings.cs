/*
 * Plain value bundle of spiral parameters; it is copied on assignment and its fields default to
 * zero.
 */
using UnityEngine;

/// <summary>
/// Spiral settings.
/// </summary>
public struct SpiralSettings {
	public int numArms;
	public int numPPA;
	public float partSep;
	public float turnDist;
	public float vertDist;
	public float originOffset;
	public float turnSpeed;
	public float fade;
	public float size;
}
