/*
 * Moves its object at a constant speed along one local axis every frame, with the axis and sign
 * picked in the inspector. When a collider tagged PoliceCar enters its trigger, it spawns an
 * explosion, calls ComeFlyWithMe on the car, plays a sound, sets Police_Die on tagged animators
 * and destroys itself.
 */
using UnityEngine;

public class PropsTransform : MonoBehaviour {
	
	public enum moveDirection{
			x_axis,
			y_axis,
			z_axis
	};
	public moveDirection _moveDirection;
	public enum Direction_NegativePositive{
			direction_nagtive,
			direction_positive,
	};
	public Direction_NegativePositive _direction_NegativePositive;
	public float speed;
	

	void Start () {
	
	}
	
	/// <summary>
	/// Each frame adds speed times Time.deltaTime on the chosen axis. For example, speed 10 at 0.02
	/// s per frame moves 0.2 units per frame. It changes localPosition, so the axes are those of
	/// the parent.
	/// </summary>
	void Update () {
		switch(_moveDirection)
		{
				//X Axis
		case moveDirection.x_axis:
			switch(_direction_NegativePositive)
			{
				case Direction_NegativePositive.direction_nagtive:
					transform.localPosition += new Vector3(-speed * Time.deltaTime,0,0);
				break;
				case Direction_NegativePositive.direction_positive:
					transform.localPosition += new Vector3(speed * Time.deltaTime,0,0);	
				break;
			}
			break;
			//Y Axis
		case moveDirection.y_axis:
			switch(_direction_NegativePositive)
			{
			case Direction_NegativePositive.direction_nagtive:
				transform.localPosition += new Vector3(0,-speed * Time.deltaTime,0);
				break;
			case Direction_NegativePositive.direction_positive:
				transform.localPosition += new Vector3(0,speed * Time.deltaTime,0);	
				break;
			}
			break;
			//Z Axis
		case moveDirection.z_axis:
			switch(_direction_NegativePositive)
			{
			case Direction_NegativePositive.direction_nagtive:
				transform.localPosition +=new Vector3(0,0,-speed*Time.deltaTime);
				break;
			case Direction_NegativePositive.direction_positive:
				transform.localPosition +=new Vector3(0,0,speed*Time.deltaTime);	
				break;
			}
			break;
		}
	}
	
	
	void OnTriggerEnter(Collider other){
		if(other.tag == "PoliceCar"){

			Instantiate(Resources.Load("Explosion1"), other.transform.position, other.transform.rotation);
			// The car must carry a DestroyGameObject component, or GetComponent returns null and
			// this line throws.
			other.gameObject.GetComponent<DestroyGameObject> ().ComeFlyWithMe ();
			GameObject.Find ("SoundManagerGamePlay").SendMessage ("HeavyExplosionSound", SendMessageOptions.DontRequireReceiver);

			GameObject[] policeDiedMultiple = GameObject.FindGameObjectsWithTag("Police_Die");
			foreach(GameObject go in policeDiedMultiple)
			{
				go.GetComponent<Animator>().SetBool("Police_Die",true);
			}

			Destroy(this.gameObject,0.01f);
		}
	}
}
