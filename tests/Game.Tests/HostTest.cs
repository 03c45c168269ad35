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
	/// A scene object with the given name and tag, optionally under a parent.
	/// </summary>
	protected static GameObject Make(string name, string tag = "Untagged", GameObject parent = null) {
		GameObject go = new GameObject(name);
		go.tag = tag;
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}
}
