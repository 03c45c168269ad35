/*
 * Draws each rendered image through the inherited material with Graphics.Blit, in edit mode too.
 */
using UnityEngine;
[ExecuteInEditMode, AddComponentMenu("Image Effects/Sepia Tone")] 
public class SepiaToneEffect : ImageEffectBase {
	void OnRenderImage (RenderTexture source, RenderTexture destination) {
		Graphics.Blit (source, destination, material);
	}
}
