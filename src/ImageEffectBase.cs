using UnityEngine;

[RequireComponent (typeof (Camera))]
[AddComponentMenu("")]
public class ImageEffectBase : MonoBehaviour {
	
	// Provides a shader property that is set in the inspector
	// and a material instantiated from the shader

	public Shader shader;
	private Material m_Material;
	
	protected virtual void Start () {
		// Disable if we don't support image effects
		if (!SystemInfo.supportsImageEffects) {
			// Disabling stops OnRenderImage in subclasses, so the camera image passes through
			// unchanged.
			enabled = false;
			return;
		}
		
		// Disable the image effect if the effecg is not supported
		if (shader==null || !shader.isSupported) 
			enabled = false;
	}
	
	protected Material material {
		get {
			if (m_Material == null) {
				// Built lazily on first use from the shader; the hide flags keep it out of the
				// scene and saved assets.
				m_Material = new Material(shader);
				m_Material.hideFlags = HideFlags.HideAndDontSave;
			}
			return m_Material;
		}
	}
	
	protected virtual void OnDisable() {
       if( m_Material ) {
           // Immediate destruction also works in edit mode; the next material access builds a new
           // one.
           DestroyImmediate( m_Material );
       }
	}
}
