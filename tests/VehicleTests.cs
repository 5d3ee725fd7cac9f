/*
 * Tests drive each vehicle controller in the scene with held keys, script calls and slider values,
 * then read back the transforms, constraints or flags it moved. Each test builds its parts with
 * the Part and Obj helpers, attaches sliders, runs a first frame, and only then applies input.
 * Setting a slider and calling Run shows how each controller responds to slider values alone.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class VehicleTests : Host
{
	/// <summary>
	/// Builds a named object whose local rotation is x about X and y about Y, with Z left at zero.
	/// </summary>
	static GameObject Part(string name, float x, float y = 0)
	{
		var part = Obj(name);
		part.transform.localEulerAngles = new Vector3(x, y, 0);
		return part;
	}

	/// <summary>
	/// Unity gives local Euler angles within 0 to 360, so a rotation of minus three degrees reads
	/// back as 357.
	/// </summary>
	static float X(GameObject part) { return part.transform.localEulerAngles.x; }

	/// <summary>
	/// Calls the controller's MainMenu action, runs one frame with 0.25, and expects the active
	/// scene to be named Main.
	/// </summary>
	static void MainMenuLoadsMain(System.Action mainMenu)
	{
		mainMenu();
		Engine.Frame(0.25f);
		Assert.Equal("Main", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void CarrierArmsAndLeversMoveBetweenSeventyAndEightyNine()
	{
		var carrier = Add<CarrierControls>("Carrier");
		carrier.UpperInclined = Part("Upper", 80);
		carrier.LowerInclined = Part("Lower", 80);
		carrier.LeftLeverBig = Part("LeftBig", 100);
		carrier.RightLeverBig = Part("RightBig", 100);
		carrier.LeftLeverSmall = Part("LeftSmall", 50);
		carrier.RightLeverSmall = Part("RightSmall", 50);
		carrier.UpperInclinedSlider = Add<Slider>("Upper slider");
		carrier.LowerInclinedSlider = Add<Slider>("Lower slider");
		Engine.Frame(0);
		// From the start values, three units of A move the upper arm from 80 to 79.25, the big
		// lever from 100 to 101.2 and the small lever from 50 to 48.2.
		Hold(KeyCode.A, 3);
		Assert.Equal(79.25f, X(carrier.UpperInclined));
		Assert.Equal(101.2f, X(carrier.LeftLeverBig), 3);
		Assert.Equal(48.2f, X(carrier.RightLeverSmall), 3);
		Hold(KeyCode.A, 100);
		// After a long hold every part stops at its limit, showing that the arm and both lever
		// pairs are clamped together.
		Assert.Equal(new[] { 70f, 120, 120, 25, 25 }, new[] { X(carrier.UpperInclined), X(carrier.LeftLeverBig), X(carrier.RightLeverBig), X(carrier.LeftLeverSmall), X(carrier.RightLeverSmall) });
		carrier.UpperInclinedSlider.value = 6;
		Run(100);
		Assert.Equal(new[] { 89f, 90, 90, 70, 70 }, new[] { X(carrier.UpperInclined), X(carrier.LeftLeverBig), X(carrier.RightLeverBig), X(carrier.LeftLeverSmall), X(carrier.RightLeverSmall) });

		// The lower arm reaches 70 with slider value 13 and 89 with value 6.
		carrier.LowerInclinedSlider.value = 13;
		Run(100);
		Assert.Equal(70, X(carrier.LowerInclined));
		carrier.LowerInclinedSlider.value = 6;
		Run(100);
		Assert.Equal(89, X(carrier.LowerInclined));
	}

	[Fact]
	public void CrawlerCraneTurnsMovesTheArmBetweenThirtyAndSeventyAndWorksTheHook()
	{
		var crane = Add<CrawlerCraneController>("Crane");
		crane.CrawlerBase = Part("Base", 0);
		crane.FrontArm = Part("Arm", 0, 50);
		crane.Hooks = Add<Rigidbody>("Hook").gameObject;
		crane.HookSlider = Add<Slider>("Hook slider");
		crane.FrontArmSlider = Add<Slider>("Arm slider");
		crane.BaseSlider = Add<Slider>("Base slider");
		Engine.Frame(0);
		Hold(KeyCode.RightArrow, 3);
		// Turning right from 0 wraps through zero, giving 357; slider value 6 then moves it five
		// units forward to 2 (357 + 5 = 362).
		Assert.Equal(357, X(crane.CrawlerBase));
		crane.BaseSlider.value = 6;
		Run(5);
		Assert.Equal(2, X(crane.CrawlerBase));
		// The base slider goes back to 10 before the arm test.
		crane.BaseSlider.value = 10;

		Hold(KeyCode.A, 100);
		Assert.Equal(70, crane.FrontArm.transform.localEulerAngles.y);
		crane.FrontArmSlider.value = 13;
		Run(100);
		Assert.Equal(30, crane.FrontArm.transform.localEulerAngles.y);
		crane.FrontArmSlider.value = 10;
		Hold(KeyCode.A, 2);
		// With the arm slider back at 10, A moves the arm again from its lower limit of 30.
		Assert.Equal(31, crane.FrontArm.transform.localEulerAngles.y);

		Hold(KeyCode.E, 4);
		// Holding E freezes every axis of the hook's Rigidbody; slider value 13 clears the
		// constraints again.
		Assert.Equal(RigidbodyConstraints.FreezeAll, crane.Hooks.GetComponent<Rigidbody>().constraints);
		Assert.Equal(1, crane.Hooks.transform.localPosition.x);
		crane.HookSlider.value = 13;
		Run(1);
		Assert.Equal(RigidbodyConstraints.None, crane.Hooks.GetComponent<Rigidbody>().constraints);
		MainMenuLoadsMain(crane.MainMenu);
	}

	[Fact]
	public void DumperBodyTipsBetweenOneAndFortyFourPointNine()
	{
		var dumper = Add<DuperController>("Dumper");
		dumper.DumperRotateable = Part("Body", 10);
		dumper.LiftingSlider = Add<Slider>("Slider");
		Engine.Frame(0);
		Hold(KeyCode.A, 200);
		Assert.Equal(44.9f, X(dumper.DumperRotateable));
		dumper.LiftingSlider.value = 6;
		Run(200);
		Assert.Equal(1, X(dumper.DumperRotateable));
	}

	[Fact]
	public void ExcavatorTurnsItsBaseKeepsItsArmInOneToEightyNineAndLatchesItsBucket()
	{
		var excavator = Add<ExcavatorControl>("Excavator");
		excavator.RotationSpeed = 1;
		excavator.LoaderBase = Obj("Base");
		excavator.loaderFront = Part("Arm", 45);
		excavator.fox = Part("Bucket", 3);
		excavator.BaseRotation = Add<Slider>("Base slider");
		excavator.FrontRotation = Add<Slider>("Arm slider");
		excavator.FoxRotation = Add<Slider>("Bucket slider");
		// All three sliders are given the range 5 to 15 and start at 10 before the first frame.
		foreach (var slider in new[] { excavator.BaseRotation, excavator.FrontRotation, excavator.FoxRotation })
		{
			slider.maxValue = 15;
			slider.minValue = 5;
			slider.value = 10;
		}
		Engine.Frame(0);
		Hold(KeyCode.RightArrow, 3);
		excavator.BaseRotation.value = 6;
		Run(1);
		Assert.Equal(2, excavator.LoaderBase.transform.localEulerAngles.z);

		Hold(KeyCode.DownArrow, 60);
		Hold(KeyCode.UpArrow, 1);
		// Sixty units down followed by one unit up leave the arm at 1, its lower bound.
		Assert.Equal(1, X(excavator.loaderFront));
		excavator.FrontRotation.value = 13;
		Run(100);
		Hold(KeyCode.DownArrow, 1);
		Assert.Equal(89, X(excavator.loaderFront));

		Hold(KeyCode.A, 10);
		Assert.Equal(0, X(excavator.fox));
		// Holding A drives the bucket from 3 to 0 and sets the upper-limit flag; S moves it to 2
		// and clears the flag.
		Assert.True(excavator.IsFoxUperLimmit);
		Hold(KeyCode.S, 2);
		Assert.Equal(2, X(excavator.fox));
		Assert.False(excavator.IsFoxUperLimmit);
		MainMenuLoadsMain(excavator.MainMenu);
	}

	[Fact]
	public void LifterMovesBetweenZeroAndOnePointEight()
	{
		var lifter = Add<LifterController>("Lifter");
		lifter.lifterLift = Obj("Lift");
		lifter.LiftingSlider = Add<Slider>("Slider");
		Engine.Frame(0);
		Hold(KeyCode.A, 2);
		Assert.Equal(0.5f, lifter.lifterLift.transform.localPosition.y);
		lifter.LiftingSlider.value = 13;
		Run(20);
		// Slider value 13 stops the lift at 1.8; holding S with the slider at 10 brings it down to
		// 0.
		Assert.Equal(1.8f, lifter.lifterLift.transform.localPosition.y);
		lifter.LiftingSlider.value = 10;
		Hold(KeyCode.S, 20);
		Assert.Equal(0, lifter.lifterLift.transform.localPosition.y);
		MainMenuLoadsMain(lifter.MainMenu);
	}

	[Fact]
	public void LoaderTurnsWithArrowsAndButtonsAndMovesItsArm()
	{
		var loader = Add<testing>("Loader");
		loader.RotationSpeed = 2;
		loader.LocalEulerXUpward = 45;
		loader.LoaderBase = Obj("Base");
		loader.loaderFront = Part("Arm", 10);
		Engine.Frame(0);
		Hold(KeyCode.RightArrow, 2);
		loader.right(true);
		Run(1);
		loader.right(false);
		// The right(true) and right(false) calls turn the base much as the right arrow does, which
		// puts it at 6; left(true) then brings it back to 2.
		Assert.Equal(6, loader.LoaderBase.transform.localEulerAngles.z);
		loader.left(true);
		Run(2);
		Assert.Equal(2, loader.LoaderBase.transform.localEulerAngles.z);
		Hold(KeyCode.UpArrow, 3);
		// Each unit of Up adds 2 degrees to the arm (10 to 16) and each unit of Down takes 2 away
		// (16 to 12).
		Assert.Equal(16, X(loader.loaderFront));
		Hold(KeyCode.DownArrow, 2);
		Assert.Equal(12, X(loader.loaderFront));
	}
}
