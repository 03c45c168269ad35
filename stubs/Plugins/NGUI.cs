// Stands in for NGUI (Tasharen's UI library): only the widgets, panel, slider and tweens the game
// calls, with their plain state. Nothing is drawn here; the tweens really move their object on
// the Unity stand-in's frames.
using UnityEngine;

/// <summary>
/// Base of the drawn widgets: tint, width in pixels and opacity (the tint's alpha).
/// </summary>
public class UIWidget : MonoBehaviour {
	public Color color = new Color(1f, 1f, 1f, 1f);
	public int width = 100;

	public float alpha {
		get { return color.a; }
		set { color.a = value; }
	}
}

/// <summary>
/// A sprite from an atlas, named by spriteName.
/// </summary>
public class UISprite : UIWidget {
	public string spriteName;
}

/// <summary>
/// A text label.
/// </summary>
public class UILabel : UIWidget {
	public string text = "";
}

/// <summary>
/// A widget showing one texture.
/// </summary>
public class UITexture : UIWidget {
	public Texture mainTexture;
}

/// <summary>
/// A slider whose value runs from 0 to 1.
/// </summary>
public class UISlider : MonoBehaviour {
	public float value;
}

/// <summary>
/// A panel: its alpha fades every widget under it.
/// </summary>
public class UIPanel : MonoBehaviour {
	public float alpha = 1f;
}

/// <summary>
/// Base of the tweens: Play(true) runs toward "to", Play(false) back toward "from", over duration
/// seconds of frames; the tween disables itself when it arrives. A tween left enabled plays
/// forward from its first frame, as in NGUI.
/// </summary>
public abstract class UITweener : MonoBehaviour {
	public float duration = 1f;

	float factor;
	float direction = 1f;

	public void Play(bool forward) {
		direction = forward ? 1f : -1f;
		enabled = true;
	}

	protected void Update() {
		factor += direction * (duration > 0f ? Time.deltaTime / duration : 1f);
		if (factor >= 1f || factor <= 0f) {
			factor = factor >= 1f ? 1f : 0f;
			direction = 0f;
			enabled = false;
		}
		Sample(factor);
	}

	/// <summary>
	/// Puts the object at the point f (0 = from, 1 = to).
	/// </summary>
	protected abstract void Sample(float f);
}

/// <summary>
/// Moves the object's localPosition.
/// </summary>
public class TweenPosition : UITweener {
	public Vector3 from;
	public Vector3 to;

	protected override void Sample(float f) {
		transform.localPosition = from + (to - from) * f;
	}
}

/// <summary>
/// Turns the object's localRotation between two sets of Euler angles.
/// </summary>
public class TweenRotation : UITweener {
	public Vector3 from;
	public Vector3 to;

	protected override void Sample(float f) {
		transform.localRotation = Quaternion.Euler(from + (to - from) * f);
	}
}

/// <summary>
/// Fades the UIPanel, else the UIWidget, on the same object.
/// </summary>
public class TweenAlpha : UITweener {
	public float from = 1f;
	public float to = 1f;

	protected override void Sample(float f) {
		float a = from + (to - from) * f;
		UIPanel panel = GetComponent<UIPanel>();
		if (panel != null) panel.alpha = a;
		else GetComponent<UIWidget>().alpha = a;
	}
}
