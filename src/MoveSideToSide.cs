/*
 * Moves the object back and forth along x around its starting x at one unit per second, reversing
 * 2.5 units to either side.
 */
using UnityEngine;

public class MoveSideToSide : MonoBehaviour
{
	public double startPosition;
	
	public bool toggle;
	
	public MoveSideToSide()
	{
	}

	public void Start()
	{
		//Save initial position
		startPosition = transform.position.x;
		// Starts heading toward positive x.
		toggle = true;
	}

	public void Update()
	{
		if (toggle == true)
		{
			// The direction flips only after the bound is passed, so the object can overshoot by
			// one frame's step, e.g. about 0.017 at 60 fps.
			if (transform.position.x < startPosition + 2.5f)
			{
				float newPosX = transform.position.x + Time.deltaTime;
				Vector3 newPos = transform.position;
				newPos.x = newPosX;
				transform.position = newPos;
			}
			else
			{
				toggle = false;
			}
		}
		else
		{
			if (transform.position.x > startPosition - 2.5f)
			{
				float newPosX = transform.position.x - Time.deltaTime;
				Vector3 newPos = transform.position;
				newPos.x = newPosX;
				transform.position = newPos;
			}
			else
			{
				toggle = true;
			}
		}
	}

}
