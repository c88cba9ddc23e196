/*
 * Empty MonoBehaviour with no fields and no per-frame behaviour.
 */
using UnityEngine;

public class GUIManager : MonoBehaviour
{
	public GUIManager()
	{
	}

	public void Start()
	{
	}

	public void Update()
	{
	}

}
