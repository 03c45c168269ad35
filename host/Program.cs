// The start: plays the Unity player's part for the MainMenu level, runs about a second of frames
// and prints the top bar's coin and gem labels.
using UnityEngine;

public static class Program {
	public static int Main() {
		UnityHost.Reset();
		MainMenuScene.Register();
		Application.LoadLevel("MainMenu");
		UnityHost.Run(1f);
		GameObject bar = GameObject.Find("TopBar");
		System.Console.WriteLine("coins " + bar.transform.Find("CoinLbl").GetComponent<UILabel>().text);
		System.Console.WriteLine("gems " + bar.transform.Find("JemLbl").GetComponent<UILabel>().text);
		return 0;
	}
}
