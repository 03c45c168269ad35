/*
 * Popup for buying gem packs. InitializeJemsPanel spawns the panel under the object named UI Root
 * with unit scale; each pack button calls the purchase component found by the InApp tag in Start,
 * and Back destroys this object.
 */
using UnityEngine;

public class NotEnoughJems : MonoBehaviour {
	
	
	
	private OpenIABTest openIAB;
	
	// Use this for initialization
	void Start () {
		
		GameObject inAppObj = GameObject.FindGameObjectWithTag("InApp");		
		// openIAB stays unset when no InApp-tagged object exists; the pack handlers need it.
		if(inAppObj!= null) {
			openIAB = inAppObj.GetComponent<OpenIABTest>();
		}		
	}
	
	public void InitializeJemsPanel(){		
	GameObject obj= Instantiate(Resources.Load("UIPrefab/NotEnoughJemsPanel")) as GameObject ;
		obj.transform.parent=GameObject.Find("UI Root").transform;
	obj.transform.localScale=Vector3.one;		
	
	}
	
	public void BackBtn_Clicked(){		
		Destroy(this.gameObject);
	}
	
	public void Jems_Pack1_Clicked(){		
	
		openIAB.purchaseJemsPack1();
			Debug.Log("click ok");
	}
	
	public void Jems_Pack2_Clicked(){		
	
		openIAB.purchaseJemsPack2();
			Debug.Log("click ok");
	}
	
	public void Jems_Pack3_Clicked(){		
	
		openIAB.purchaseJemsPack3();
			Debug.Log("click ok");
	}
}
