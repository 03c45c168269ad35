using UnityEngine;

public class DestroyUsedItems : MonoBehaviour {
	
	/// <summary>
	/// Removes leftover tagged props and dead police, then frees their assets.
	/// </summary>
	public void UnusedItemsdestroyer(){
		GameObject[] obj = GameObject.FindGameObjectsWithTag("UnUsedItem");

		foreach(GameObject myObj in obj){
			Destroy(myObj);
		}
		
		GameObject[] deadDude = GameObject.FindGameObjectsWithTag("Police_Die");

		foreach(GameObject Obj in deadDude){
			Destroy(Obj);
		}
		
		Resources.UnloadUnusedAssets();
	}
}
