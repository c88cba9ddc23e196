using UnityEngine;

public class MiibleController : MonoBehaviour
{
	public GameObject Player;
	
	/// <summary>
	/// Static, so every instance and GUIPower share one charge value; 200 is the base restored
	/// after each throw.
	/// </summary>
	public static double power = 200;
	public bool isAttached;
	public bool isCharging;
	public Vector3 velocity;
	
	public Vector3 velocity_joystick;
	
	public bool usingController;
	
	public float rh;
	public float rv;
	
	public MiibleController()
	{
		// Placeholder stick values until the first charge copies real ones from the arrow.
		rh = -1000;
		rv = -1000;
	}
	
	
	
	// Use this for initialization
	public void Start()
	{
		
	}

	// Update is called once per frame
	public void Update()
	{
		//Controller Charge Button
		float LT = Input.GetAxis("Fire3_Joystick");
		//Mouse
		float LMB = Input.GetAxis("Fire3");
		
		
		
		//Player is pressing the charge button.
		if (LT < -0.1f || LMB > 0.1f)
		{		
			// The first pressed frame only attaches; power grows by 10 per frame only from the
			// second frame on.
			if (isAttached)
			{
				power += 10;
				if(isCharging == false)
					isCharging = true;
			}
			else
			{
				transform.parent = Player.transform;
				rigidbody.velocity = Vector3.zero;
				transform.position = Player.transform.position + new Vector3(.4f, .4f);
				isAttached = true;
			}
			
			// Stick direction is captured while charging, so a throw uses the last held aim even
			// after the stick is released.
			rh = (float)((ArrowPointer)GameObject.Find("Arrow").GetComponent(typeof(ArrowPointer))).rh;
			rv = (float)((ArrowPointer)GameObject.Find("Arrow").GetComponent(typeof(ArrowPointer))).rv;
		}
		else 
		{
			//The charge button has been released. We should throw the miible.
		
			if(isCharging == true) {
				//Detach the miible.
				transform.parent = null;
				
				//Get the velocity with which to fire the miible. We multiply by the power.
				velocity = new Vector3(Input.mousePosition.x - Screen.width / 2, Input.mousePosition.y - Screen.height / 2).normalized * (float)power;
				Debug.Log(velocity);
				// Normalised, so power alone sets force; e.g. power 300 gives force magnitude 300.
				velocity_joystick = new Vector3(rh, rv).normalized * (float)power;
				Debug.Log(velocity_joystick);
				if (ArrowPointer.usingController == true)
					rigidbody.AddForce(velocity_joystick);
				else
					rigidbody.AddForce(velocity);
				
				//Reset attachment
				isAttached = false;
				// Clearing both flags stops release frames from throwing again until a new charge.
				isCharging = false;
				//Reset the power
				power = 200;
			}
		}
		
		//Transform the miible to its correct place of attachment.
		if (isAttached)
			transform.position = Player.transform.position + ArrowPointer.position.normalized;
			
		//Change the layer so that the miible doesn't collide with the player useless.
		if ((Player.transform.position - transform.position).magnitude > 1.2f)
			gameObject.layer = 9;
		else
			gameObject.layer = 10;
	}
	
	//Add constraints so that the miible doesn't fall off the wall.
	public void OnCollisionEnter()
	{
		// Freezing everything makes the miible stick where it hits.
		rigidbody.constraints = RigidbodyConstraints.FreezeAll;
	}
	
	//Remove position constraints since we are no longer in a collision.
	public void OnCollisionExit()
	{
		rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
	}
}
