using UnityEngine;

public class cliclExample : MonoBehaviour {

	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Public and parameterless so a UI button event can call it. It only logs.
	/// </summary>
	public void  ClickMe()
	{
		print ("CLICK IS PRESSED");
	}
}
