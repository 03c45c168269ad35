/*
 * Walks a NavMeshAgent between random objects tagged "TerrisPos" and switches it between hiding
 * and standing poses. Start picks the first target and checks arrival once a second; within 5
 * units the agent halts, fires "canAlert", and mayWalk sends it to a new random target a second
 * later. canHide and canStand schedule each other, each flipping "CanHide" and resizing the
 * collider. cancelAll ends that cycle, and StopchangeDestination ends patrolling and turns toward
 * the main camera.
 */
using UnityEngine;

public class PoliceTerrisPetroling : MonoBehaviour {

	GameObject[] positionObjects;
	public GameObject muzzle;

	NavMeshAgent agent;
	Animator anim;
	BoxCollider boxCollider;
    void Start() {

		boxCollider = (BoxCollider)collider;
		anim = GetComponent<Animator> ();
		agent = GetComponent<NavMeshAgent> ();
        positionObjects = GameObject.FindGameObjectsWithTag("TerrisPos");
        // Needs at least one tagged object, or indexing the empty array throws.
        agent.destination = positionObjects[Random.Range(0, positionObjects.Length)].transform.position;
        InvokeRepeating("changeDestination", 0,1);

		}
	
	 void Update()
    {

        
	}


	 //set Animation Variables
	public void canHide()
	{
		
		anim.SetBool ("CanHide", true);
		
		muzzle.SetActive(true);
		boxCollider.center = new Vector3(0f,2.06f,0f);
		boxCollider.size = new Vector3(1.77f,4.14f,1.46f);
		// Random.Range with ints excludes the top value, so this gives 1 to 3 and the delay is 3
		// to 5 seconds.
		int a = Random.Range (1,4);
		Invoke ("canStand",a+2);
		}

	void canStand()
	{
		
		muzzle.SetActive(true);
		anim.SetBool ("CanHide", false);
		boxCollider.center = new Vector3(0f,3.46f,0f);
		boxCollider.size = new Vector3(1.77f,8.02f,1.46f);
		anim.SetTrigger ("canStandFire");

		int a = Random.Range (1, 4);
		Invoke ("canHide", a+2);
		}

	public void cancelAll()
	{
		
		CancelInvoke ("canStand");
		CancelInvoke ("canHide");
		
		}

    void changeDestination()
    {
        if (agent.remainingDistance < 5)
        {
            agent.Stop(true);
            agent.speed = 0;
            anim.SetTrigger("canAlert");
            // With the agent disabled, mayWalk is never scheduled and the agent stays at speed
            // zero.
            if(agent.enabled)
            Invoke("mayWalk", 1f);
        }
    }

    void mayWalk()
    {
        agent.speed = 5;
        agent.Stop(false);
        agent.destination = positionObjects[Random.Range(0, positionObjects.Length)].transform.position;
    }
    public void StopchangeDestination()
    {

        gameObject.transform.LookAt(Camera.main.transform.position);
        agent.speed = 0;
        CancelInvoke("changeDestination");
        CancelInvoke("mayWalk");
    }
   
}
