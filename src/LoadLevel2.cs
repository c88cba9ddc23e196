/*
 * Loads the scene named Level2 when any collision with this object begins.
 */
using UnityEngine;

public class LoadLevel2 : MonoBehaviour
{
	public LoadLevel2()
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
		Application.LoadLevel("Level2");
	}

}
