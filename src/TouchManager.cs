using UnityEngine;

/// <summary>
/// Shared touch flags for the top bar; other scripts read and write them.
/// </summary>
public class TouchManager : Singleton<TouchManager> {

	public bool canTouch; //for top Bar

	public int touchVal; //for top Bar gray pannel
}
