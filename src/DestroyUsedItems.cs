/*
 * Destroys every object tagged UnUsedItem or Police_Die when called, then asks Unity to unload
 * assets no longer referenced.
 */
using UnityEngine;

public class DestroyUsedItems : MonoBehaviour {
	
	public void UnusedItemsdestroyer(){
		GameObject[] unusedItems = GameObject.FindGameObjectsWithTag("UnUsedItem");

		foreach(GameObject unusedItem in unusedItems){
			Destroy(unusedItem);
		}
		
		GameObject[] deadPolice = GameObject.FindGameObjectsWithTag("Police_Die");

		foreach(GameObject deadPoliceman in deadPolice){
			Destroy(deadPoliceman);
		}
		
		Resources.UnloadUnusedAssets();
	}
}
