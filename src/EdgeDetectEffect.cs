using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("Image Effects/Edge Detection (Color)")]
public class EdgeDetectEffect : ImageEffectBase{
	
	/// <summary>
	/// Squared before reaching the shader, so the default 0.2 arrives as 0.04.
	/// </summary>
	public float threshold = 0.2f;
	
	// Called by camera to apply image effect
	void OnRenderImage (RenderTexture source, RenderTexture destination) {
		// Clamp parameters to a reasonable range.
		// This is actually mandated by the shader so that the image filter kernel is
		// alawys fit into the narrow viewing volume (remember, we're projecting
		// onto a quad very close to the camera).
		material.SetFloat("_Treshold", threshold * threshold);
		
		Graphics.Blit(source, destination, material);
	}
}
