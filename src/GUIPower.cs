/*
 * Creates a bold on-screen text object at startup and shows the shared static charge power in it
 * every frame.
 */
using UnityEngine;

public class GUIPower : MonoBehaviour
{
	public GameObject miible;
	public double power;
	public GameObject go;
	public GUIPower()
	{
	}

	public void Start()
	{
		// GUIText positions are viewport fractions, so (0.5, 0.1) puts the text centred
		// horizontally near the bottom.
		go = (GameObject)Instantiate( new GameObject(), new Vector3(0.5f, 0.1f, 0), Quaternion.identity );
		go.AddComponent(typeof(GUIText));
		((GUIText)go.GetComponent(typeof(GUIText))).fontStyle = FontStyle.Bold;
		((GUIText)go.GetComponent(typeof(GUIText))).fontSize = 50;
	}

	public void Update()
	{
		// Reads MiibleController.power, which rises by 10 per frame while charging and drops back
		// to 200 after a throw.
		go.guiText.text = "Power: " + MiibleController.power;
	}

}
