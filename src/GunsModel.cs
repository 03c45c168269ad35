/*
 * Holds one gun's stat tables and saves its upgrade indices and stat totals in PlayerPrefs, under
 * keys made of GunName plus a stat suffix. SplitGunStatsValue takes a stat code from 0 to 3 and
 * reads this instance's saved index for that stat. The matching Read*Array method then uses that
 * index to pick the progress-bar value and the cost from the gun that WeaponsController reports as
 * selected. Both values are written as one string under a single shared key, which
 * GetGunArrayReadValues returns, so each call replaces the previous result.
 */
using UnityEngine;

public class GunsModel : MonoBehaviour {
	
	public string GunName=string.Empty;
	public int gunZoomMin;
	public int gunRangeMin;
	public int gunStabilityMin;
	public int gunClipSizeMin;
	
	/// <summary>
	/// Each *ProgBarUI array is read at the same index as its *Cost array, so both need entries up
	/// to the highest index saved for that stat.
	/// </summary>
	public int[] ZoomProgBarUI;
	public int[] RangeProgBarUI;
	public int[] StabilityProgBarUI;
	public int[] ClipSizeProgBarUI;
	
	///Split Gun Stats Value
		public int CoinRateOfGunBuy;
		
		public int DiamondRateOfGunBuy; 
		
		public int[] ZoomCost;
		public int[] RangeCost;
		public int[] StabilityCost;
		public int[] ClipSizeCost;
		
		public void SplitGunStatsValue(int readReqValue){			
			// A code outside 0 to 3 does nothing and leaves the last stored string in place.
			if(readReqValue == 0){
				ReadZoomArray(GetZoomIndex());
			}
			else if(readReqValue == 1){			
				Debug.Log("GetRangeIndex(1) "+GetRangeIndex());
				ReadRangeArray(GetRangeIndex());
			}
			else if(readReqValue == 2){			
				ReadStabilityArray(GetStabilityIndex());
			}
			else if(readReqValue == 3){			
				ReadClipSizeArray(GetClipSizeIndex());
			}			
		}
		
		public void ReadZoomArray(int readArrayIndexVal){			
			// The arrays come from the GunsModel on WeaponsController's currently selected gun
			// entry, not from this component, while the index was read with this instance's
			// GunName.
			int ui = Singleton<WeaponsController>.Instance.GunModelArray [Singleton<WeaponsController>.Instance.GetGunIndex ()].GetComponent<GunsModel>().ZoomProgBarUI[readArrayIndexVal];
			
			int cost = Singleton<WeaponsController>.Instance.GunModelArray [Singleton<WeaponsController>.Instance.GetGunIndex ()].GetComponent<GunsModel>().ZoomCost[readArrayIndexVal];
			
			SaveGunArrayReadValues(ui,cost);	
		}
				
		public void ReadRangeArray(int readArrayIndexVal){	
			int ui = Singleton<WeaponsController>.Instance.GunModelArray [Singleton<WeaponsController>.Instance.GetGunIndex ()].GetComponent<GunsModel>().RangeProgBarUI[readArrayIndexVal];
			
			int cost = Singleton<WeaponsController>.Instance.GunModelArray [Singleton<WeaponsController>.Instance.GetGunIndex ()].GetComponent<GunsModel>().RangeCost[readArrayIndexVal];
		
			SaveGunArrayReadValues(ui,cost);	
		}
		
		public void ReadStabilityArray(int readArrayIndexVal){
			int ui = Singleton<WeaponsController>.Instance.GunModelArray [Singleton<WeaponsController>.Instance.GetGunIndex ()].GetComponent<GunsModel>().StabilityProgBarUI[readArrayIndexVal];
			
			
			int cost = Singleton<WeaponsController>.Instance.GunModelArray [Singleton<WeaponsController>.Instance.GetGunIndex ()].GetComponent<GunsModel>().StabilityCost[readArrayIndexVal];
			
			SaveGunArrayReadValues(ui,cost);
		}
		
		public void ReadClipSizeArray(int readArrayIndexVal){
			int ui = Singleton<WeaponsController>.Instance.GunModelArray [Singleton<WeaponsController>.Instance.GetGunIndex ()].GetComponent<GunsModel>().ClipSizeProgBarUI [readArrayIndexVal];
			
			int cost = Singleton<WeaponsController>.Instance.GunModelArray [Singleton<WeaponsController>.Instance.GetGunIndex ()].GetComponent<GunsModel>().ClipSizeCost [readArrayIndexVal];
			
			SaveGunArrayReadValues(ui,cost);
		}
		
		public void SaveGunArrayReadValues(int ui,int cost){			
			// The two numbers are joined by a hyphen, so a ui of 40 and a cost of 500 are stored
			// as "40-500".
			PlayerPrefs.SetString("UIAndCostValues",ui+"-"+cost);	
		}
		
		public string GetGunArrayReadValues(){		
			// Returns whatever the last save stored, whichever gun or stat it came from.
			return PlayerPrefs.GetString("UIAndCostValues");		
		}
	
	
	///Save and Get Index
	public	void SetZoomIndex(int zoom){				
		// Guns that share a GunName also share every saved value.
		PlayerPrefs.SetInt(GunName+"ZoomIndex",zoom);
	}
	
	public int GetZoomIndex(){		
		// With a default of 0, a gun that has no saved upgrade reads the first entry of each
		// array.
		return PlayerPrefs.GetInt(GunName+"ZoomIndex",0);
	}
	
	public	void SetRangeIndex(int range){			
		PlayerPrefs.SetInt(GunName+"RangeIndex",range);
	}
	
	public int GetRangeIndex(){		
		return PlayerPrefs.GetInt(GunName+"RangeIndex",0);
	}
	
	public	void SetStabilityIndex(int stability){			
		PlayerPrefs.SetInt(GunName+"StabilityIndex",stability);
	}
	
	public int GetStabilityIndex(){		
		return PlayerPrefs.GetInt(GunName+"StabilityIndex",0);
	}
	
	public	void SetClipSizeIndex(int clipsize){			
		PlayerPrefs.SetInt(GunName+"ClipSizeIndex",clipsize);
	}
	
	public int GetClipSizeIndex(){		
		return PlayerPrefs.GetInt(GunName+"ClipSizeIndex",0);
	}
	
	///End
	
	
	//// Save and Get  progress bar total for gun selection UI
		public void SetGunZoom(int val){
			// These keys lack the "Index" suffix, so for GunName "Gun1" the total is "Gun1Zoom"
			// and the upgrade index is "Gun1ZoomIndex", and the two are stored separately.
			PlayerPrefs.SetInt(GunName+"Zoom",val);
		}
		
		public int GetGunZoom(){
			return PlayerPrefs.GetInt(GunName+"Zoom",0);
		}
		
		public void SetGunRange(int val){
			PlayerPrefs.SetInt(GunName+"Range",val);
		}
		
		public int GetGunRange(){
			return PlayerPrefs.GetInt(GunName+"Range",0);
		}
		
		public void SetGunStability(int val){
			PlayerPrefs.SetInt(GunName+"Stability",val);
		}
		
		public int GetGunStability(){
			return PlayerPrefs.GetInt(GunName+"Stability",0);
		}
		
		public void SetGunClipSize(int val){
			PlayerPrefs.SetInt(GunName+"ClipSize",val);
		}
		
		public int GetGunClipSize(){
			return PlayerPrefs.GetInt(GunName+"ClipSize",0);
		}
}
