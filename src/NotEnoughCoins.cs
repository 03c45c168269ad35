/*
 * Popup for buying coin packs. InitializeCoinsPanel spawns the panel under the object named UI
 * Root with unit scale; each pack button calls the purchase component found by the InApp tag in
 * Start, and Back destroys this object.
 */
using UnityEngine;

public class NotEnoughCoins : MonoBehaviour {
	
	
	
	private OpenIABTest openIAB;
	
	// Use this for initialization
	void Start () {
		
		GameObject inAppObj = GameObject.FindGameObjectWithTag("InApp");		
		// openIAB stays unset when no InApp-tagged object exists; the pack handlers need it.
		if(inAppObj!= null) {
			openIAB = inAppObj.GetComponent<OpenIABTest>();
		}		
	}
	
	public void InitializeCoinsPanel(){		
	GameObject obj= Instantiate(Resources.Load("UIPrefab/NotEnoughCoinsPanel")) as GameObject ;
		obj.transform.parent=GameObject.Find("UI Root").transform;
	obj.transform.localScale=Vector3.one;		
	
	}
	
	public void BackBtn_Clicked(){		
		Destroy(this.gameObject);
	}
	
	public void Coins_Pack1_Clicked(){		
	
		openIAB.purchaseCoinsPack1();
			Debug.Log("click ok");
	}
	
	public void Coins_Pack2_Clicked(){		
	
		openIAB.purchaseCoinsPack2();
			Debug.Log("click ok");
	}
	
	public void Coins_Pack3_Clicked(){		
	
		openIAB.purchaseCoinsPack3();
			Debug.Log("click ok");
	}
}
