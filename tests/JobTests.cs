/*
 * Checks each script's behaviour against small hand-built scenes, calling Start, Update and the
 * collision methods directly rather than through a frame loop. The constructor resets every static
 * the scripts and the engine types share before each test. Make, Add, Player, Ground and Miible
 * build the objects, and Frame runs the arrow's Update before the miible's. Near compares vectors
 * by distance within a tolerance.
 */
using System;
using UnityEngine;
using Xunit;

// The stand-in engine's state is static, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job of the scripts, then the rules that the jobs rest on. Each builds the small scene
// it needs and calls Start, Update and the collision methods as the engine would.
public class JobTests
{
	/// <summary>
	/// xUnit builds a new instance for each test, so this runs before every test; without it the
	/// scene list, axes, power and loaded level would leak from one test into the next. A mouse at
	/// (400, 300) is the centre of the 800 by 600 screen.
	/// </summary>
	public JobTests()
	{
		GameObject.scene.Clear();
		Input.axes.Clear();
		Input.mousePosition = new Vector3(400, 300);
		Time.deltaTime = 0.02f;
		ArrowPointer.usingController = false;
		MiibleController.power = 200;
		Application.loadedLevelName = null;
	}

	static GameObject Make(string name, float x, float y)
	{
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y);
		return g;
	}

	static T Add<T>(GameObject g) where T : Component
	{
		return (T)g.AddComponent(typeof(T));
	}

	/// <summary>
	/// Float results such as 0.6 times 4.2 are not exact, so vectors match when they lie within
	/// 1e-4 of each other.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.True((expected - actual).magnitude < 1e-4f, expected + " expected, not " + actual);
	}

	static CharController Player()
	{
		GameObject player = Make("Player", 0, 1.5f);
		Add<Rigidbody>(player);
		return Add<CharController>(player);
	}

	static void Ground()
	{
		// The box spans x -5 to 5 and y 0 to 1, so its top face is 0.5 below a player at y 1.5.
		Add<BoxCollider>(Make("Ground", 0, 0.5f)).size = new Vector3(10, 1, 1);
	}

	// The player, the arrow and the miible, joined as in the scene.
	static MiibleController Miible()
	{
		GameObject ball = Make("Miible", 3, 1.5f);
		Add<Rigidbody>(ball);
		// Here the arrow is not parented to the player, and the Player is a bare object with no
		// scripts.
		Add<ArrowPointer>(Make("Arrow", 0, 1.5f));
		MiibleController miible = Add<MiibleController>(ball);
		miible.Player = Make("Player", 0, 1.5f);
		return miible;
	}

	// The arrow updates before the miible, as it does in the scene.
	static void Frame(MiibleController miible)
	{
		((ArrowPointer)GameObject.Find("Arrow").GetComponent(typeof(ArrowPointer))).Update();
		miible.Update();
	}

	[Fact]
	public void ArrowAimsAtTheMouseThenAlongAStickPushedLeft()
	{
		ArrowPointer arrow = Add<ArrowPointer>(Make("Arrow", 0, 0));
		Input.mousePosition = new Vector3(700, 700);
		arrow.Update();
		// The mouse's offset from the screen centre is (700 - 400, 700 - 300) = (300, 400), which
		// has length 500, so its direction is (0.6, 0.8).
		Near(new Vector3(300, 400, 0), ArrowPointer.position);
		Near(new Vector3(0.6f, 0.8f, 0), arrow.transform.forward);

		// A stick push of 0.05 leaves the mouse in control, while a full push of 1 switches to the
		// controller and aims along the stick.
		Input.axes["R_Horizontal"] = -0.05f;
		arrow.Update();
		Assert.False(ArrowPointer.usingController);
		Input.axes["R_Horizontal"] = -1;
		arrow.Update();
		Assert.True(ArrowPointer.usingController);
		Near(new Vector3(-1, 0, 0), arrow.transform.forward);
		Near(new Vector3(-1, 0, 0), ArrowPointer.position);
	}

	[Fact]
	public void PlayerWalks()
	{
		CharController player = Player();
		Input.axes["Horizontal"] = 1;
		player.Update();
		Near(new Vector3(0.2f, 1.5f, 0), player.transform.position);
	}

	/// <summary>
	/// Each row gives the x moved in one Update. A push of 0.3 moves 0.1 and a push of 1 moves 0.2.
	/// Running moves 0.4, but only when Fire2 is exactly 1, so 0.9 still walks. The sign follows
	/// the push, and no push moves nothing.
	/// </summary>
	[Theory]
	[InlineData(0.3f, 0f, 0.1f)]
	[InlineData(1f, 0.9f, 0.2f)]
	[InlineData(1f, 1f, 0.4f)]
	[InlineData(-0.3f, 0f, -0.1f)]
	[InlineData(-1f, 0f, -0.2f)]
	[InlineData(-1f, 1f, -0.4f)]
	[InlineData(0f, 1f, 0f)]
	public void SlowWalkWalkAndRunOnlyWithFire2AtOne(float horizontal, float run, float moved)
	{
		CharController player = Player();
		Input.axes["Horizontal"] = horizontal;
		Input.axes["Fire2"] = run;
		player.Update();
		Assert.Equal(moved, player.transform.position.x, 5);
	}

	[Fact]
	public void PlayerJumpsFromTheGround()
	{
		Ground();
		CharController player = Player();
		for (int i = 0; i < 6; i++)
			player.Update();
		Input.axes["Fire1"] = 1;
		player.Update();
		// The expected velocity is a force of 300 applied for one 0.02 s step, which gives 6
		// upward.
		Near(new Vector3(0, 300 * 0.02f, 0), player.rigidbody.velocity);
	}

	[Fact]
	public void NoJumpInTheAirOrTooSoon()
	{
		CharController player = Player();
		player.timeSinceJump = 1;
		Input.axes["Fire1"] = 1;
		player.Update();
		// Fire1 is held with no collider below, so the player does not jump.
		Assert.Equal(0, player.rigidbody.velocity.y);
		Ground();
		player.Update();
		player.Update();
		Assert.Equal(6, player.rigidbody.velocity.y, 4);
	}

	[Fact]
	public void GroundedByAnyOfThreeRaysOfLengthOne()
	{
		CharController player = Player();
		GameObject ledge = Make("Ledge", -0.5f, 0.5f);
		// The ledge is 0.2 wide with its top at y 1, half a unit below the player. At x -0.5 or
		// 0.5 a ray finds it. At 0.25 it spans 0.15 to 0.35 and no ray touches it. Lowered by 0.6,
		// its top is 1.1 below the player, beyond reach.
		Add<BoxCollider>(ledge).size = new Vector3(0.2f, 1, 1);
		Assert.True(player.isGrounded());
		ledge.transform.position = new Vector3(0.5f, 0.5f);
		Assert.True(player.isGrounded());
		ledge.transform.position = new Vector3(0.25f, 0.5f);
		Assert.False(player.isGrounded());
		ledge.transform.position = new Vector3(0.5f, -0.1f);
		Assert.False(player.isGrounded());
	}

	[Fact]
	public void MiibleChargesAndIsThrownTowardTheMouse()
	{
		MiibleController miible = Miible();
		Input.mousePosition = new Vector3(700, 700);
		Input.axes["Fire3"] = 1;
		Frame(miible);
		Frame(miible);
		// The first held frame only attaches the miible, so a single charging frame adds 10 to the
		// reset power of 200.
		Assert.Equal(210, MiibleController.power);
		Assert.Same(miible.Player.transform, miible.transform.parent);
		// The player's position (0, 1.5) plus the arrow's direction (0.6, 0.8).
		Near(new Vector3(0.6f, 2.3f, 0), miible.transform.position);
		Assert.Equal(10, miible.gameObject.layer);

		Input.axes.Clear();
		Frame(miible);
		// Releasing throws along the aim at power times 0.02 and puts power back to 200.
		Near(new Vector3(0.6f, 0.8f, 0) * (210 * 0.02f), miible.rigidbody.velocity);
		Assert.Equal(200, MiibleController.power);
		Assert.Null(miible.transform.parent);
	}

	[Fact]
	public void FirstChargeFrameOnlyAttaches()
	{
		MiibleController miible = Miible();
		Frame(miible);
		Assert.Equal(9, miible.gameObject.layer);
		Input.axes["Fire3"] = 1;
		Frame(miible);
		Assert.Equal(200, MiibleController.power);
		Assert.Same(miible.Player.transform, miible.transform.parent);
		Input.axes.Clear();
		Frame(miible);
		// Releasing after an attach-only frame throws with no speed.
		Near(Vector3.zero, miible.rigidbody.velocity);
	}

	[Fact]
	public void ControllerThrowGoesAlongTheLastStickDirection()
	{
		MiibleController miible = Miible();
		Input.mousePosition = new Vector3(700, 700);
		Input.axes["Fire3_Joystick"] = -1;
		Input.axes["R_Horizontal"] = -1;
		Frame(miible);
		Frame(miible);
		// The stick's (-1, 0) decides the aim even though the mouse is at the upper right.
		Near(new Vector3(-1, 1.5f, 0), miible.transform.position);
		Input.axes.Clear();
		Frame(miible);
		Near(new Vector3(-210 * 0.02f, 0, 0), miible.rigidbody.velocity);
	}

	[Fact]
	public void MiibleSticksToWallsAndComesFree()
	{
		MiibleController miible = Miible();
		miible.OnCollisionEnter();
		Assert.Equal(RigidbodyConstraints.FreezeAll, miible.rigidbody.constraints);
		miible.OnCollisionExit();
		Assert.Equal(RigidbodyConstraints.FreezeRotation, miible.rigidbody.constraints);
	}

	[Fact]
	public void PowerIsShownBoldNearTheBottomCentre()
	{
		GUIPower power = Add<GUIPower>(Make("Power", 0, 0));
		// Start has to run before Update.
		power.Start();
		MiibleController.power = 230;
		power.Update();
		GUIText text = (GUIText)power.go.GetComponent(typeof(GUIText));
		Assert.Equal("Power: 230", text.text);
		Assert.Equal(FontStyle.Bold, text.fontStyle);
		Assert.Equal(50, text.fontSize);
		Near(new Vector3(0.5f, 0.1f, 0), power.go.transform.position);
	}

	[Fact]
	public void PlatformsMoveOneUnitASecondAndTurnBack2Point5FromTheStart()
	{
		// With deltaTime at 0.5, each Update moves half a unit. The lift's y is checked against
		// the platform's x at every step, so both must follow the same schedule.
		Time.deltaTime = 0.5f;
		MoveSideToSide platform = Add<MoveSideToSide>(Make("Platform", 10, 0));
		MoveUpToDown lift = Add<MoveUpToDown>(Make("Lift", 0, 10));
		platform.Start();
		lift.Start();
		float low = 10, high = 10;
		for (int i = 0; i < 20; i++)
		{
			platform.Update();
			lift.Update();
			Assert.Equal(platform.transform.position.x, lift.transform.position.y);
			low = Math.Min(low, lift.transform.position.y);
			high = Math.Max(high, lift.transform.position.y);
		}
		Assert.Equal(7.5f, low);
		Assert.Equal(12.5f, high);
		Assert.Equal(9f, lift.transform.position.y);
	}

	[Fact]
	public void PlatformCarriesWhatTouchesItUntilItLeaves()
	{
		GameObject platform = Make("Platform", 0, 0);
		MoveSideToSide move = Add<MoveSideToSide>(platform);
		GrabChildren grab = Add<GrabChildren>(platform);
		GameObject rider = Make("Player", 0, 1);
		move.Start();
		grab.OnCollisionEnter(new Collision { transform = rider.transform });
		move.Update();
		// While attached, the rider takes the platform's one step of 0.02 and keeps it after
		// leaving.
		Near(new Vector3(0.02f, 1, 0), rider.transform.position);
		grab.OnCollisionExit(new Collision { transform = rider.transform });
		move.Update();
		Near(new Vector3(0.02f, 1, 0), rider.transform.position);
	}

	[Fact]
	public void HazardSendsBackToTheStart()
	{
		GameObject player = Make("Player", 7, 2);
		Add<KillScript>(Make("Spikes", 7, 1)).OnCollisionEnter(new Collision { transform = player.transform });
		// (0, 1.5) is the player's starting point in the example scene.
		Near(new Vector3(0, 1.5f, 0), player.transform.position);
	}

	[Fact]
	public void FallBelowMinusTenIsPutBack()
	{
		Ressurector ressurector = Add<Ressurector>(Make("Player", 3, -9));
		ressurector.Update();
		Near(new Vector3(3, -9, 0), ressurector.transform.position);
		ressurector.transform.position = new Vector3(3, -11);
		ressurector.Update();
		Near(new Vector3(0, 1.5f, 0), ressurector.transform.position);
	}

	[Fact]
	public void DoorsLoadTheNextLevels()
	{
		Add<LoadLevel1>(Make("Door1", 0, 0)).OnCollisionEnter();
		Assert.Equal("Level1", Application.loadedLevelName);
		Add<LoadLevel2>(Make("Door2", 0, 0)).OnCollisionEnter();
		Assert.Equal("Level2", Application.loadedLevelName);
		Add<LoadLevel3>(Make("Door3", 0, 0)).OnCollisionEnter();
		Assert.Equal("Level3", Application.loadedLevelName);
		Add<LoadLevel4>(Make("Door4", 0, 0)).OnCollisionEnter();
		Assert.Equal("Level4", Application.loadedLevelName);
		Add<LoadLevel5>(Make("Door5", 0, 0)).OnCollisionEnter();
		Assert.Equal("GlibTesting", Application.loadedLevelName);
	}
}
