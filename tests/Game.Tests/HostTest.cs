using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of every test: the engine's state is static, so each test starts from a reset host.
/// </summary>
public abstract class HostTest {
	protected HostTest() {
		UnityHost.Reset();
		OpenIAB.testPays = false;
		MainMenuUIController.is_analytics = false;
	}

	/// <summary>
	/// Loads a registered level: one frame builds it, the next starts its scripts.
	/// </summary>
	protected static void Load(string level) {
		Application.LoadLevel(level);
		UnityHost.Step();
		UnityHost.Step();
	}

	/// <summary>
	/// A scene object with the given name and tag, optionally under a parent.
	/// </summary>
	protected static GameObject Make(string name, string tag = "Untagged", GameObject parent = null) {
		GameObject go = new GameObject(name);
		go.tag = tag;
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}
}
