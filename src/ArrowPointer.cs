using UnityEngine;

public class ArrowPointer : MonoBehaviour
{
	
	//Has the game changed from mouse to controller
	public static bool usingController = false;
	
	public static Vector3 position;
	
	public double rh;
	public double rv;
	
    // Use this for initialization
    public void Start()
    {
		
    }

    // Update is called once per frame
    public void Update()
    {
		rh = Input.GetAxis("R_Horizontal");
		rv = Input.GetAxis("R_Vertical");
		
		// A stick push past 0.1 in any direction switches to controller, and nothing here ever
		// sets the flag back to false.
		if( (System.Math.Abs(rh) > 0.1f || System.Math.Abs(rv) > 0.1f ) == true )
			usingController = true;
		
  		//Point arrow to mouse.
		if(usingController == false){
			// Mouse offset from screen centre, so the arrow aims relative to the middle of the
			// screen.
			position = new Vector3(Input.mousePosition.x - Screen.width / 2, Input.mousePosition.y - Screen.height / 2);
			transform.LookAt(position);
		}
		
		//Point arrow to joystick.
		if(usingController == true){

			// Aims along the stick vector from the arrow's own position; the stick vector alone
			// becomes the shared aim position, as the mouse offset does above.
			transform.LookAt(transform.position + new Vector3((float)rh, (float)rv));
			position = new Vector3((float)rh, (float)rv);
		}
		
    }
}
