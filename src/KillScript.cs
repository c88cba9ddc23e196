/*
 * Teleports anything that collides with this object to the point (0, 1.5, 0).
 */
using UnityEngine;

public class KillScript : MonoBehaviour
{
	public KillScript()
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
		other.transform.position = new Vector3(0f, 1.5f, 0f);
	}

}
