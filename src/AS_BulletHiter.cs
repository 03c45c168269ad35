using UnityEngine;

/// <summary>
/// On each hit box of a character. RootObject is the character the box belongs to. The box's tag
/// tells what is hit: "Head" is an enemy's head box, "Civilian" a civilian's box, any other an
/// enemy's body box.
/// </summary>
public class AS_BulletHiter : MonoBehaviour {
	public GameObject RootObject;
}
