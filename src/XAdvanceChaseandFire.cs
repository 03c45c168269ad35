/*
 * Drives an enemy through a repeating hide-and-fire loop on its NavMeshAgent. It runs at speed 15
 * to a random hide spot whose tag depends on the scene, checking once a second until it is within
 * 5 units. It then crouches with a shorter collider and active muzzle, stands after 3 to 5 seconds
 * and fires, runs to a random fake spot and, once close, starts over with LocateLocation.
 * speedZero disables the agent, which stops the loop because AgainRun, back2Target and
 * changeDestination all check that the agent is enabled.
 */
using UnityEngine;

public class XAdvanceChaseandFire : MonoBehaviour {
	GameObject[] positionObjects;
	
	GameObject[] fakepositionObjects;
	
	
	NavMeshAgent agent;
	private Animator anim;
	public GameObject muzzle;
	int randNum;

	BoxCollider boxCollider;

	// Use this for initialization
	void Start () {
		LocateLocation();
	}
	
	void LocateLocation(){
		boxCollider = (BoxCollider)collider;
		
		anim = GetComponent<Animator>();
		agent = GetComponent<NavMeshAgent>();
		agent.speed = 15;

		if (Application.loadedLevelName.Equals("scene_basement")) {
			positionObjects = GameObject.FindGameObjectsWithTag("hidePos");
		}else if(Application.loadedLevelName.Equals("scene_Interogative")){
			positionObjects = GameObject.FindGameObjectsWithTag("XhidePos");	
		}
		fakepositionObjects = GameObject.FindGameObjectsWithTag("fakehidePos");

		
		
		gameObject.transform.LookAt(Camera.main.transform.position);
		agent.destination = positionObjects[Random.Range(0,positionObjects.Length)].transform.position;

		InvokeRepeating("changeDestination",1.0f,1.0f);

	}
	// Update is called once per frame
	void Update () {
		
	}
	
	void canHide(){
		anim.SetBool("CanHide",true);
		muzzle.SetActive(true);
		
		boxCollider.center = new Vector3 (0, 2.06f, 0);
		boxCollider.size = new Vector3 (1.77f, 4.14f, 1.46f);
		// Random.Range with integers excludes the upper bound, so a is 1 to 3 and the wait is 3 to
		// 5 seconds.
		int a = Random.Range(1,4);
		Invoke("canStand",a+2);
	}
	
	void canStand(){
		
		muzzle.SetActive (true);
		anim.SetBool("CanHide",false);

		boxCollider.center = new Vector3 (0, 3.46f, 0);
		boxCollider.size = new Vector3 (1.77f, 8.02f, 1.46f);
		anim.SetTrigger("canStandFire");  
		canCelEverything();
	}
	
	/// <summary>
	/// Cancels pending stand and destination polls before scheduling AgainRun one second later.
	/// </summary>
	void canCelEverything(){
		muzzle.SetActive(false);
		cancelAll();
		StopchangeDestination();
		Invoke("AgainRun",1.0f);
	}
	
	public void speedZero(){
		agent.speed = 0;
		agent.Stop(true);
		agent.enabled = false;
		CancelInvoke("back2Target");
	}
	
	void AgainRun(){
		if(agent.enabled){
		Vector3 fakePosition = fakepositionObjects[Random.Range(0,fakepositionObjects.Length)].transform.position;
		agent.speed = 15;
		agent.Resume();
		agent.destination = fakePosition;
		anim.SetBool("RunAgain",true);
		InvokeRepeating("back2Target",0.0f,1.0f);
		}
	}
	
	void back2Target(){
		if((agent.enabled)&&agent.remainingDistance<5.0f){
			CancelInvoke("back2Target");
			// Restarting through LocateLocation re-reads components and spots and starts a new
			// changeDestination poll.
			Invoke("LocateLocation",1);
		}
	}
	
	void changeDestination(){
		if((agent.enabled)&&agent.remainingDistance < 5.0f){
			gameObject.transform.LookAt(Camera.main.transform.position);
			agent.Stop(true);
			agent.speed = 0;
			canHide();
			CancelInvoke("changeDestination");
		}
	}


	
	void mayWalk(){
		agent.speed = 5;     
		agent.Stop(false);
	}
	
	public void cancelAll(){
		CancelInvoke("canStand");
		CancelInvoke("canHide");
	}
	
	public void StopchangeDestination(){
		CancelInvoke("changeDestination");
		CancelInvoke("mayWalk");
	}
}
