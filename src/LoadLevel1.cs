/*
 * Loads the scene named Level1 when any collision with this object begins.
 */
using UnityEngine;

public class LoadLevel1 : MonoBehaviour
{
	public LoadLevel1()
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
		Application.LoadLevel("Level1");
	}

}
