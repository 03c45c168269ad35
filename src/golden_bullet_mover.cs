using UnityEngine;

public class golden_bullet_mover : MonoBehaviour
{
	[HideInInspector]  public Vector3 target_point = Vector3.zero;
	public float speed = 20f;
	private float speedFactor = 3f;
	[HideInInspector]  public GameObject target_object;
	
	//when spawn it is true. zoom occur when true
	public static bool is_golden_bullet = false;
	
	public GameObject blood_effect;
	
	
	private GameObject RootObject;

	public GameObject quad;
	public GameObject cam;
	
	private bool isFiredOnce;
	
	void Awake ()
	{
		// Static flag raised on spawn and cleared on arrival below, so other scripts can tell a
		// golden shot is in flight.
		is_golden_bullet = true;
	}

	void Start () 
	{
		// Time starts almost frozen and is ramped toward 0.8 while the bullet is farther than 7
		// units.
		Time.timeScale = 0.1f;
		transform.LookAt (target_point);
		
		float dist = Vector3.Distance (transform.position,target_point);
		
		// Far-flight speed factor: at dist 45, speedFactor is 4, so the bullet moves 20 * 4 * 1.5 =
		// 120 units per second.
		speedFactor = (dist - 5.0f) / 10.0f; 
	}
	
	void Update () 
	{
		transform.LookAt (target_point);
		
		//------distance calculate-----------
		//calculate distance bewteen bullet and target point
		float dist = Vector3.Distance (transform.position,target_point);
		
		
		if(dist > 7)
		{
			Time.timeScale = Mathf.MoveTowards (Time.timeScale, 0.8f, (speed-1f) * Time.deltaTime);
		}
		
		if(dist >= 7)
		{
				transform.position = Vector3.MoveTowards (transform.position, target_point, speed * speedFactor * 1.5f * Time.deltaTime);
				
		}
		else if(dist >= 5)
		{
				transform.position = Vector3.MoveTowards (transform.position, target_point, speed * 20f * Time.deltaTime);
		}
		else if(dist >= 0.1f)
		{
				transform.position = Vector3.MoveTowards (transform.position, target_point, speed * 1.2f * Time.deltaTime);
		}
		else
		{
			print ("********************************");
			
			is_golden_bullet = false;
			
			if(target_object != null)
			{
				if(!RootObject)
				{
					RootObject = target_object.transform.root.gameObject;
				}
				
				Debug.Log(" now shoot");
				
				// Update can run again before the delayed Destroy, so this guard sends the
				// headshot once.
				if(!isFiredOnce)
				{
					// Requires an AS_BulletHiter on the target object.
					target_object.GetComponent<AS_BulletHiter>().RootObject.SendMessage("EnemyGetHeadShot", SendMessageOptions.DontRequireReceiver);
				}
				
				isFiredOnce = true;
				
			}
			
			if(blood_effect != null)
			{
				Instantiate (blood_effect, target_point, Quaternion.identity);
				// Used once, so the frames before the delayed Destroy add no second effect.
				blood_effect = null;
			}
			Destroy (gameObject, 0.01f);
		}

	}
}
