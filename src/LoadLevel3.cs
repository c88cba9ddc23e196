/*
 * Loads the scene named Level3 when any collision with this object begins.
 */
using UnityEngine;

public class LoadLevel3 : MonoBehaviour
{
	public LoadLevel3()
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
		Application.LoadLevel("Level3");
	}

}
