/*
 * Parents any object that touches this one to it, so the object rides along, and unparents it when
 * contact ends.
 */
using UnityEngine;

public class GrabChildren : MonoBehaviour
{
	public GrabChildren()
	{
	}

	public void Start()
	{
	}

	public void Update()
	{
	}

	public void OnCollisionEnter(Collision other)
	{
		other.transform.parent = transform;
	}

	public void OnCollisionExit(Collision other)
	{
		other.transform.parent = null;
	}

}
