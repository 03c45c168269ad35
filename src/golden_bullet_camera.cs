/*
 * Drives a camera that rides along with the bullet run by the root object's golden_bullet_mover,
 * toward that mover's target point. Start copies the target point and sets the follow animation's
 * speed from the starting distance. Within 7 units the camera destroys the quad, sets time scale
 * to 0.6 and schedules finish. Within 3.5 units it detaches and stops the animation. finish
 * restores normal time and destroys the camera.
 */
using UnityEngine;

public class golden_bullet_camera : MonoBehaviour
{
	public Transform start_pos;
	public Transform end_pos;
	
	private bool is_child;
	public Transform up_child;
	public Vector3 up_pos;
	
	void Start()
	{
		bullet_target_point = transform.root.gameObject.GetComponent<golden_bullet_mover>().target_point;
		enemy_obj = transform.root.gameObject.GetComponent<golden_bullet_mover>().target_object;
		is_child = true;
		
		float dist = Vector3.Distance (transform.position, bullet_target_point);
		// Both short and long distances speed the animation up; at 32 units the speed is 32/32 +
		// 32/40 = 1.8.
		float anim_speed = (1f / dist * 32) + (dist / 40.0f);
		
		animation["cam_follow_anim 1"].speed = anim_speed;
		
		up_pos = up_child.position;
	}
	
	void Update ()
	{
		if(is_moving_up)
		{
			Time.timeScale = Mathf.MoveTowards (Time.timeScale, 0.7f, Time.deltaTime);
			
			//increase upwards
			transform.Translate (new Vector3(0, 0.5f * Time.deltaTime, 0));
			
			lerper += 0.001f;
			
			//point at enemy constantly
			Quaternion lookrota = Quaternion.LookRotation(bullet_target_point - transform.position);
			transform.rotation = Quaternion.Slerp(transform.rotation, lookrota, 10f * Time.deltaTime);
		}
		//------distance calculate-----------
		//calculate distance bewteen bullet and target point
		float dist = Vector3.Distance (transform.position, bullet_target_point);
		
		if(is_child == false)
		{
			if(dist < 3.5f)
			{
				transform.parent = null;
				animation.Stop ();
				animation.enabled = false;
			}
			return;
		}
	
		//when close, de-parent
		if(dist < 7f)
		{
			Destroy (quad);
			
			print ("not calling" );
			
			// Clearing is_child sends later frames into the branch above, so this block runs once
			// and finish is invoked only once.
			is_child = false;
			
			Time.timeScale = 0.6f;
			
			Invoke ("finish", 1.8f);
		}
	}
	
	public void finish ()
	{
		Time.timeScale = 1;
		
		Destroy (gameObject, 1.4f);
	}
	
	private Vector3 bullet_target_point =  Vector3.zero;
	private bool is_moving_up;
	private float lerper;
	private GameObject enemy_obj;
	
	public GameObject quad;
}
