/*
 * Puts the object back at (0, 1.5, 0) once it falls below y = -10.
 */
using UnityEngine;

public class Ressurector : MonoBehaviour
{
	public Ressurector()
	{
	}

	public void Start()
	{
	}

	public void Update()
	{
		if (transform.position.y < -10)
			transform.position = new Vector3(0,1.5f,0);
	}

}
