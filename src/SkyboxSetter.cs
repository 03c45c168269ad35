/*
 * Picks a skybox by chapter: 1 uses SkyBoxes/SkyBox1, 2 or 3 uses SkyBox2, each copied with
 * Instantiate and set as the scene skybox with fog off. Other values change nothing.
 */
using UnityEngine;

public class SkyboxSetter : MonoBehaviour {

	Material _skyBox;
	public void SetSkyBoxWithMissions(int chapter)
	{
		if(chapter == 1)
		{
			this._skyBox  = Instantiate(Resources.Load("SkyBoxes/SkyBox1"), Vector3.zero, Quaternion.identity) as Material;
			RenderSettings.skybox = _skyBox;
			RenderSettings.fog = false;
		}
		else if(chapter == 2 || chapter == 3)
		{
			this._skyBox  = Instantiate(Resources.Load("SkyBoxes/SkyBox2"), Vector3.zero, Quaternion.identity) as Material;
			RenderSettings.skybox = _skyBox;
			RenderSettings.fog = false;
		}
	}	
}
