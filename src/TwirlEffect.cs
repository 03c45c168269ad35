/*
 * Passes angle, center and the 0.3 radius with the inherited material to
 * ImageEffects.RenderDistortion for every rendered image.
 */
using UnityEngine;
[ExecuteInEditMode, AddComponentMenu("Image Effects/Twirl")]
public class TwirlEffect : ImageEffectBase {
	public Vector2 radius = new Vector2(0.3F, 0.3F);
	public float angle = 50;
	public Vector2 center = new Vector2(0.5F, 0.5F);
	void OnRenderImage (RenderTexture source, RenderTexture destination) {
		ImageEffects.RenderDistortion (material, source, destination, angle, center, radius);
	}
}
