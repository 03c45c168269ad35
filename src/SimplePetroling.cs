/*
 * Walks a NavMeshAgent between random objects tagged "EnemyTarget", pausing at each. Start heads
 * for a random target and turns on arrival checks a second later. Within 5 units, Update picks the
 * next target, stops the agent and fires "canWait". Two seconds later changeTargetNow resumes
 * toward it, and checks restart two seconds after that. startUpdate keeps Update idle during these
 * pauses, and canUpdate stays false until the agent resumes.
 */
using UnityEngine;


public class SimplePetroling : MonoBehaviour
{

    GameObject[] target;
    NavMeshAgent nav;
    Vector3 firstTarget;
    int pos = 0;
    bool canUpdate = false;
    bool startUpdate = false;
    int nextTarget;
	Animator anim;

	void Start()
	{
		anim = GetComponent<Animator>();
		anim.SetBool("canWalk",true);
        canUpdate = true;
        startUpdate = false;
        nav = GetComponent<NavMeshAgent>();
        target = GameObject.FindGameObjectsWithTag("EnemyTarget");
        pos = Random.Range(0, target.Length);
        firstTarget = target[pos].transform.position;
        print("StartingPos" + target[pos].name);
        transform.LookAt(firstTarget);
        nav.destination = firstTarget;
        // Arrival checks only start after a second, while the first path is being set up.
        Invoke("StartUpdate", 1);
	}

    void StartUpdate()
    {
        startUpdate = true;
    }
    void Update()
    {
		

        
        if (startUpdate)
        {
			
            if (canUpdate && nav.enabled)
            {
											
                if (nav.remainingDistance < 5)
                {
                    
                    AssignNewPos();
                    canUpdate = false;
                    startUpdate = false;
                    nav.Stop(true);
					anim.SetTrigger("canWait");
                    Invoke("changeTargetNow", 2);


                }

            }
        }
    }

    void changeTargetNow()
    {
        canUpdate = true;
        // canUpdate is true again here, but checks only resume when StartUpdate runs two seconds
        // later.
        nav.Resume();
        nav.destination = target[nextTarget].transform.position;
        Invoke("StartUpdate", 2);

    }
    void AssignNewPos()
    {
        nextTarget = Random.Range(0, target.Length);
        print("PreviousPos" + target[pos].name);
        print("NextPos" + target[nextTarget].name);

        // A repeat draw moves to the next index, wrapping: with 4 targets, pos 3 and draw 3 give
        // (3+1)%4 = 0. With one target it wraps back to the same one.
        if (pos == nextTarget)
        {
            nextTarget++;
            nextTarget = nextTarget % target.Length;
            pos = nextTarget;
            print("AfterInc" + target[pos].name);
        }
        else if (pos != nextTarget)
        {
            print("NormalNex" + target[pos].name);
            pos = nextTarget;
        }
    }
}
