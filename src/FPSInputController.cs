using UnityEngine;

/// <summary>
/// Scope zoom of the player's view, on the "PlayerController" prefab.
/// </summary>
public class FPSInputController : MonoBehaviour {

	/// <summary>
	/// v from 0 to 1 narrows the main camera's view from 60 to 60 divided by the gun's largest
	/// magnification, with the same steps as zoom_lebel shows (1x at 0, the maximum at 1).
	/// </summary>
	public void IncreseSliderValue(float v)
	{
		GunsModel _gun = Singleton<WeaponsController>.Instance.GetGunModel();
		int zoom = (_gun != null ? _gun.GetGunZoom() : 31) / 31;
		int maxZoom = 12 - (45 - (20 + (zoom - 1) * 4)) / 4;
		Camera.main.fieldOfView = 60f / (1 + v * (maxZoom - 1));
	}
}
