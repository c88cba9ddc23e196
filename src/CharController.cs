using UnityEngine;

public class CharController : MonoBehaviour
{
	//Variables
	public double timeSinceJump;
	/// <summary>
	/// Jumps need at least 0.1 seconds since the last one, so a held button cannot stack forces
	/// over several frames.
	/// </summary>
	public double MIN_TIME_TO_JUMP = 0.1F;
	public double JUMP_FACTOR = 300;
	public double WALK_FACTOR = 0.2F;
	public double SLOW_WALK_FACTOR = 0.2F / 2;
	public double RUN_FACTOR = 0.2F * 2;
	public double epsilon = 0.0000001f;
	
	// Use this for initialization
	public void Start() {
		
	}
	
	// Update is called once per frame
	public void Update() {
		
		//Gets the players input using the Horizontal inputs and chooses some Action Inputs too.
		double horizontal = Input.GetAxis( "Horizontal" );
		double jump       = Input.GetAxis( "Fire1" );
		double run        = Input.GetAxis( "Fire2" );
		
		double move = 0; //Amount we are going to move in a direction.
		
		//Jump only if Jump has been used, player has been on the ground 'a little bit', and the player is touching the ground
		if (jump != 0 && timeSinceJump > MIN_TIME_TO_JUMP && isGrounded())
		{
			Debug.Log(timeSinceJump);
			//launch character up on y axis.
			rigidbody.AddForce(Vector3.up * (float)JUMP_FACTOR);
			// Reset here; the timer grows by deltaTime at the end of every Update.
			timeSinceJump = 0;
		}
		
		//Make the character walk right or left with varying speeds.
		if (horizontal > 0 + epsilon)
		{
			// Stick past half deflection walks at 0.2 per frame, below that 0.1; running overrides
			// either with 0.4.
			if (horizontal > 0.5f)
			{
				move = WALK_FACTOR; //Basic Walking
				Debug.Log(move);
			}
			else
			{
				move = SLOW_WALK_FACTOR; //Slow Walking
			}
			// Fire2 must read exactly 1, so a partly pressed axis does not trigger running.
			if (run == 1) //But if running
			{
				move = RUN_FACTOR; //Faster Walking (hence the whole walking effect.
			}
			//Move character position
			double newPos = transform.position.x + move;
			// Position is a struct copy, so only x is changed and the whole vector is written
			// back.
			Vector3 position = transform.position;
			position.x = (float)newPos;
			transform.position = position;
			move = 0;
		}
		else if (horizontal < 0 - epsilon)
		{
			if (horizontal < -0.5f)
			{
				move = WALK_FACTOR;
			}
			else
			{
				move = SLOW_WALK_FACTOR;
			}
			if (run == 1)
			{
				move = RUN_FACTOR;
			}
			//Moving in opposite direction, hence negative.
			double newPos = transform.position.x + -move;
			Vector3 position = transform.position;
			position.x = (float)newPos;
			transform.position = position;
			move = 0;
		}
		
		//Update Timer
		timeSinceJump += Time.deltaTime;
	}
	
	//Are we on the ground?
	public bool isGrounded(){ //I check three times, directly under the character, a little to the left, and a little to the right and return yes if ANY of these connect.
		// Three downward rays of length 1, at x offsets -0.5, 0 and 0.5; any hit counts as
		// grounded.
		return Physics.Raycast(transform.position, Vector3.up * -1, 1)
		|| 																			  //Main Line
		Physics.Raycast(transform.position + new Vector3(-0.5f, 0, 0), Vector3.up * -1, 1) //Left Line
		||
		Physics.Raycast(transform.position + new Vector3(0.5f, 0, 0), Vector3.up * -1, 1); //Right Line
	}
}
