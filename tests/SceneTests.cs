/*
 * Exercises scene scripts one at a time, each built alone: camera cycling, flashing components,
 * minimap clicks and a wandering navmesh bot. Each test wires the objects, runs the zero-length
 * first frame, then holds keys or runs quarter-second frames.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

public class SceneTests : Host
{
	[Fact]
	public void CamerasCycleOneAtATimeAndWrapToTheFirst()
	{
		var change = Add<CameraIndexChange>("Cameras");
		change.cameras = new[] { Add<Camera>("One"), Add<Camera>("Two"), Add<Camera>("Three") };
		Engine.Frame(0);
		// Which cameras' objects are active, in array order.
		bool[] Active() { return System.Array.ConvertAll(change.cameras, c => c.gameObject.activeSelf); }
		Assert.Equal(new[] { true, false, false }, Active());
		// Holding C for 3 frames moves on one camera only; changeCamera does the same, and from
		// the last it wraps to the first.
		Hold(KeyCode.C, 3);
		Assert.Equal(new[] { false, true, false }, Active());
		change.changeCamera();
		Assert.Equal(new[] { false, false, true }, Active());
		Hold(KeyCode.C, 1);
		Assert.Equal(new[] { true, false, false }, Active());
	}

	[Fact]
	public void FlasherPulsesTheComponentsPresent()
	{
		var lit = Add<flasher>("Lit");
		lit.speed = 1;
		var sprite = lit.gameObject.AddComponent<SpriteRenderer>();
		var mesh = lit.gameObject.AddComponent<MeshRenderer>();
		var light = lit.gameObject.AddComponent<Light>();
		var group = lit.gameObject.AddComponent<CanvasGroup>();
		var outline = lit.gameObject.AddComponent<Outline>();
		// A second flasher at speed 2 pulses twice as fast.
		var panel = Add<flasher>("Panel");
		panel.speed = 2;
		var panelGroup = panel.gameObject.AddComponent<CanvasGroup>();
		Engine.Frame(0);
		// After 0.25 seconds each color is a quarter of the way between its pair, and speed 2's
		// alpha of 0.7 is what speed 1 reaches at 1.5 seconds.
		Run(1);
		Assert.Equal(0.55f, group.alpha, 4);
		Assert.Equal(0.7f, panelGroup.alpha, 4);
		Assert.Equal(Color.Lerp(Color.grey, Color.yellow, 0.25f), sprite.material.color);
		Assert.Equal(Color.Lerp(Color.red, Color.yellow, 0.25f), mesh.material.color);
		Assert.Equal(Color.Lerp(Color.red, Color.yellow, 0.25f), light.color);
		Assert.Equal(Color.Lerp(Color.yellow, Color.white, 0.25f), outline.effectColor);
		Run(5);
		Assert.Equal(0.7f, group.alpha, 4);
		Assert.Equal(1, panelGroup.alpha, 4);
	}

	[Fact]
	public void AClickOnAColliderPutsAMinimapItemThereAndHPlaysTheHitEffect()
	{
		var camera = Add<Camera>("Camera", "MainCamera");
		camera.transform.position = new Vector3(0, 0, -10);
		Add<BoxCollider>("Rock").size = new Vector3(2, 2, 2);
		var example = Add<bl_MMExampleManager>("MiniMap example");
		example.MiniMap = Add<bl_MiniMap>("MiniMap");
		example.gameObject.AddComponent<bl_CreateItemExample>();
		Engine.Frame(0);
		// Presumably the screen center: the ray from the camera at z -10 hits the 2-unit box's
		// front face at z -1, where the item goes.
		Input.mousePosition = new Vector3(640, 360, 0);
		Hold(KeyCode.Mouse0, 1);
		Assert.Equal(new Vector3(0, 0, -1), GameObject.Find("MiniMapItem").transform.position);
		// A click at the corner hits nothing, so no second item is made.
		Input.mousePosition = Vector3.zero;
		Hold(KeyCode.Mouse0, 1);
		Assert.Single(GameObject.FindGameObjectsWithTag("MiniMapItem"));
		Hold(KeyCode.H, 1);
		Assert.Equal(1, Count("MiniMap hit effect"));
	}

	[Fact]
	public void RandomBotWalksToAPointWithinRadiusOnTheNavMeshThenPicksAnother()
	{
		var agent = Add<NavMeshAgent>("Bot");
		// Fast enough to reach any destination in one frame.
		agent.speed = 1000;
		agent.gameObject.AddComponent<bl_RandomBot>();
		Engine.Frame(0);
		// The bot picks a point on the ground, y 0, within 50 of where it starts.
		var first = agent.destination;
		Assert.True(agent.hasPath);
		Assert.Equal(0, first.y);
		Assert.True(Vector3.Distance(first, Vector3.zero) <= 50);
		Run(1);
		Assert.Equal(first, agent.transform.position);
		Assert.False(agent.hasPath);
		// Once it arrives and its path ends, the next frame picks a new point within 50 of the
		// first.
		Engine.Frame(0);
		Assert.True(agent.hasPath);
		Assert.NotEqual(first, agent.destination);
		Assert.True(Vector3.Distance(agent.destination, first) <= 50);
	}
}
