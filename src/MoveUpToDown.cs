/*
 * Moves the object up and down along y around its starting y at one unit per second, reversing 2.5
 * units above or below.
 */
using UnityEngine;

public class MoveUpToDown : MonoBehaviour
{
	public double startPosition;
	
	public bool toggle;
	
	public MoveUpToDown()
	{
	}

	public void Start()
	{
		//Save initial Position
		startPosition = transform.position.y;
		// Starts heading upward.
		toggle = true;
	}

	public void Update()
	{
		if (toggle == true)
		{
			// The direction flips only after the bound is passed, so the object can overshoot by
			// one frame's step, e.g. about 0.017 at 60 fps.
			if (transform.position.y < startPosition + 2.5f)
			{
				float newPosy = transform.position.y + Time.deltaTime;
				Vector3 newPos = transform.position;
				newPos.y = newPosy;
				transform.position = newPos;
			}
			else
			{
				toggle = false;
			}
		}
		else
		{
			if (transform.position.y > startPosition - 2.5f)
			{
				float newPosy = transform.position.y - Time.deltaTime;
				Vector3 newPos = transform.position;
				newPos.y = newPosy;
				transform.position = newPos;
			}
			else
			{
				toggle = true;
			}
		}
	}

}
