using UnityEngine;

/// <summary>
/// The player's gun, on the object tagged "Gun". The pause and resume buttons set isPaused;
/// GunHanddle fires no shot while it is set.
/// </summary>
public class Gun : MonoBehaviour {
	public bool isPaused;
}
