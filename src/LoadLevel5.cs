/*
 * Loads the scene named GlibTesting when any collision with this object begins.
 */
using UnityEngine;

public class LoadLevel5 : MonoBehaviour
{
	public LoadLevel5()
	{
	}

	public void Start()
	{
	}

	public void Update()
	{
	}

	public void OnCollisionEnter()
	{
		Application.LoadLevel("GlibTesting");
	}

}
