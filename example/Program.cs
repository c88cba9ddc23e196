// The start: a console host that does the engine's part and no more. It builds the one scene
// from the scripts, calls Start, then plays a frame for each typed line and prints where things
// stand. See the README for what a line may hold.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds the one scene from a fixed set of objects, then reads standard input one line per frame
/// until end of input. Each line sets axes, the mouse, positions or collisions before Update goes
/// to every script, and the resulting state is printed.
/// </summary>
public class Program
{
	/// <summary>
	/// The GameObject constructor adds the object to GameObject.scene and gives it a Transform.
	/// Scripts are added in the order given, which is the order Send calls them and the order
	/// GetComponent searches them.
	/// </summary>
	static GameObject Make(string name, float x, float y, params Type[] scripts)
	{
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y);
		foreach (Type script in scripts)
			g.AddComponent(script);
		return g;
	}

	// Calls the message on each script of g that declares it, with the Collision where it takes one.
	static void Send(GameObject g, string message, Collision collision)
	{
		// Iterates over a copy, so a called method that adds a component to g does not break the
		// enumeration of the live list.
		foreach (Component c in g.components.ToArray())
		{
			// GetMethod with only a name finds public methods only, so a script method runs here
			// only if it is public; non-MonoBehaviour components such as Transform and Rigidbody
			// are skipped.
			MethodInfo m = c is MonoBehaviour ? c.GetType().GetMethod(message) : null;
			if (m != null)
				m.Invoke(c, m.GetParameters().Length == 0 ? null : new object[] { collision });
		}
	}

	static void SendAll(string message)
	{
		// Also a copy, so objects made during a message are left out until the next message.
		foreach (GameObject g in GameObject.scene.ToArray())
			Send(g, message, null);
	}

	static float F(string s)
	{
		// The invariant culture makes "1.5" parse the same on any machine locale.
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	public static void Main()
	{
		Screen.width = 800;
		Screen.height = 600;
		Time.deltaTime = 0.02f;

		// Centred at the origin and 2 tall, so its top face is at y 1, half a unit below the
		// player at 1.5.
		GameObject ground = Make("Ground", 0, 0, typeof(BoxCollider));
		((BoxCollider)ground.GetComponent(typeof(BoxCollider))).size = new Vector3(40, 2, 1);
		GameObject player = Make("Player", 0, 1.5f, typeof(Rigidbody), typeof(CharController), typeof(Ressurector));
		GameObject arrow = Make("Arrow", 0, 1.5f, typeof(ArrowPointer));
		// Parenting makes the Transform position setter carry the arrow along whenever the player
		// moves.
		arrow.transform.parent = player.transform;
		GameObject miible = Make("Miible", 1.5f, 1.5f, typeof(Rigidbody), typeof(MiibleController));
		((MiibleController)miible.GetComponent(typeof(MiibleController))).Player = player;
		GUIPower power = (GUIPower)Make("Power", 0, 0, typeof(GUIPower)).GetComponent(typeof(GUIPower));
		GameObject platform = Make("Platform", 24, 1, typeof(BoxCollider), typeof(MoveSideToSide), typeof(GrabChildren));
		GameObject lift = Make("Lift", -24, 1, typeof(BoxCollider), typeof(MoveUpToDown), typeof(GrabChildren));
		Make("Spikes", 8, 1, typeof(KillScript));
		Type[] doors = { typeof(LoadLevel1), typeof(LoadLevel2), typeof(LoadLevel3), typeof(LoadLevel4), typeof(LoadLevel5) };
		for (int i = 0; i < doors.Length; i++)
			Make("Door" + (i + 1), 30 + 2 * i, 1.5f, doors[i]);

		// Start reaches every object once, in creation order, before the first frame.
		SendAll("Start");
		Rigidbody body = (Rigidbody)miible.GetComponent(typeof(Rigidbody));
		string line;
		for (int frame = 1; (line = Console.ReadLine()) != null; frame++)
		{
			// Axes last only for the line that sets them, while the mouse position stays until a
			// later line changes it.
			Input.axes.Clear();
			foreach (string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
			{
				// Each word is name=values, such as "Horizontal=1", "mouse=700,700",
				// "put=Player,3,4" or "hit=Miible,Ground".
				string[] pair = word.Split('=');
				string[] values = pair[1].Split(',');
				if (pair[0] == "mouse")
					Input.mousePosition = new Vector3(F(values[0]), F(values[1]));
				else if (pair[0] == "put")
					GameObject.Find(values[0]).transform.position = new Vector3(F(values[1]), F(values[2]));
				else if (pair[0] == "hit" || pair[0] == "part")
				{
					string message = pair[0] == "hit" ? "OnCollisionEnter" : "OnCollisionExit";
					GameObject a = GameObject.Find(values[0]);
					GameObject b = GameObject.Find(values[1]);
					// Both sides get the message, each with a Collision that names the other's
					// transform.
					Send(a, message, new Collision { transform = b.transform });
					Send(b, message, new Collision { transform = a.transform });
				}
				else
					Input.axes[pair[0]] = F(values[0]);
			}
			// Input is applied before Update, so this frame's scripts see it.
			SendAll("Update");
			Console.WriteLine("{0}: player {1} arrow {2} | miible {3} v {4} layer {5} {6} | {7} | platform {8} lift {9} | level {10}",
				frame, player.transform.position, arrow.transform.forward, miible.transform.position, body.velocity,
				miible.layer, body.constraints, power.go.guiText.text, platform.transform.position,
				lift.transform.position, Application.loadedLevelName ?? "none");
		}
	}
}
