/*
 * Cross-fades to the CarFlip animation, then waits for the assigned clip's length. It then stops
 * the Animation component, drops the object to local height zero and destroys it five seconds
 * later.
 */
using UnityEngine;
using System.Collections;

public class DestroyGameObject : MonoBehaviour {
	
	public AnimationClip CarFlip;
	
	public void ComeFlyWithMe(){
		gameObject.GetComponent<Animation>().CrossFade("CarFlip",0.01f);
		StartCoroutine(PositionResetter());
	}
	
	IEnumerator PositionResetter(){
		yield return new WaitForSeconds(CarFlip.length);
		gameObject.GetComponent<Animation>().enabled = false;
		transform.localPosition = new Vector3(transform.localPosition.x,0f,transform.localPosition.z);
		Destroy(gameObject,5f);
	}
}
