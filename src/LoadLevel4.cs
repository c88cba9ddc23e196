/*
 * Loads the scene named Level4 when any collision with this object begins.
 */
using UnityEngine;

public class LoadLevel4 : MonoBehaviour
{
	public LoadLevel4()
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
		Application.LoadLevel("Level4");
	}

}
