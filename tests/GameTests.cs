/*
 * Drives the farming gameplay through its manager and tractor controller. Each test builds the
 * scene's objects as BuildGame wires them, runs the zero-length first frame so the scripts start,
 * then sends trigger messages and runs quarter-second frames. It then checks the HUD, dialogs,
 * sliders, saved prefs and time scale. The saved level number picks index level minus one in
 * Levels, LevelsTime and EnemyHealthCounterText. A scene load asked for by the manager only
 * happens on the next frame and removes every object, so a test that goes on after one calls
 * BuildGame again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GameTests : Host
{
	gameManager manager;
	GameController game;
	AudioSource music;
	MeshRenderer tractor;
	/// <summary>
	/// Kept so tests can enter the FieldCounter and Wheat triggers; the game destroys each one it
	/// counts, after which it compares equal to null.
	/// </summary>
	GameObject[] counters, wheat;

	/// <summary>
	/// Makes count box-collider objects named name plus an index, each able to be sent as a
	/// trigger; active false builds them hidden for the game to show.
	/// </summary>
	static GameObject[] Objs(string name, string tag, int count, bool active = true)
	{
		var objects = new GameObject[count];
		for (var i = 0; i < count; i++)
		{
			objects[i] = Add<BoxCollider>(name + " " + i, tag).gameObject;
			objects[i].SetActive(active);
		}
		return objects;
	}

	/// <summary>The gameplay scene at a level, as saved by the menu and store, and its first frame.</summary>
	void BuildGame(int level, bool timed = false)
	{
		// Prefs the game reads when it starts: level, music and sound on, 200 cash for the 100
		// completion reward to raise to 300, and equipped item 1, which the first test expects to
		// paint TractorTaxtures[1].
		PlayerPrefs.SetInt("Level Number", level);
		PlayerPrefs.SetInt("Music", 1);
		PlayerPrefs.SetInt("Sound", 1);
		PlayerPrefs.SetInt("Cash", 200);
		PlayerPrefs.SetInt("EquipeItem", 1);
		Add<GoogleMobileAdsDemoScript>("Admob", "Admob");
		music = Add<AudioSource>("Music", "Music");
		music.playOnAwake = false;
		tractor = Add<MeshRenderer>("Tractor body", "Material");
		manager = Add<gameManager>("GameManager", "GameManager");
		manager.gameObject.AddComponent<AudioSource>().playOnAwake = false;
		manager.IfLevelConsistTime = timed;
		manager.gamePlayTime = Add<Text>("Time");
		manager.enemy_health = Add<Text>("Enemy");
		manager.ScoreCounter = Add<Text>("Score");
		manager.PlayerHealthSlider = Add<Slider>("Health");
		manager.hud = Obj("Hud");
		manager.TimeUi = Obj("TimeUi");
		manager.timeAlarm = Objs("Alarm", "Untagged", 1, false)[0];
		manager.Loading = Add<bl_SceneLoader>("Loading");
		manager.Levels = Objs("Level", "Untagged", 5, false);
		manager.Dialogs = Objs("Dialog", "Untagged", 4);
		manager.AreaSlider = Objs("Area", "Untagged", 1, false)[0];
		manager.HarvestingSlider = Objs("Harvest", "Untagged", 1, false)[0];
		// Read at index level minus one: level 1 has 12 seconds, and level 2 has 20 seconds and
		// shows "0/2".
		manager.LevelsTime = new float[] { 12, 20, 30, 40, 50 };
		manager.EnemyHealthCounterText = new[] { "0/1", "0/2", "0/3", "0/4", "0/5" };
		manager.TractorTaxtures = new[] { new Texture(), new Texture() };

		game = Add<GameController>("Tractor", "Player");
		game.FarmingAreaMeasure = Add<Slider>("Area measure");
		game.WheatCuttingAreaMeasure = Add<Slider>("Wheat measure");
		game.UserPermissionForCultivationToggle = Add<Toggle>("Permission");
		game.RCCINPUTS = Add<RCCDashboardInputs>("Dashboard");
		game.back = Obj("Back");
		game.backTexture = Obj("Tilled", "Tilled");
		game.Birds = new GameObject[0];
		// Three counters; entering the last one is expected to complete the mission.
		game.FieldsCounterArea = counters = Objs("Counter", "FieldCounter", 3);
		// Only level 5 is a harvest level, so only it gets wheat to cut.
		wheat = Objs("Wheat", "Wheat", level == 5 ? 3 : 0);
		// One active object per effect tag; the game is expected to hide all of them at start and
		// show only its level's one while an area is counted.
		Objs("Effect", "Seeds", 1);
		Objs("Effect", "Water", 1);
		Objs("Effect", "Spray", 1);
		// The zero-length first frame, in which the scripts start.
		Engine.Frame(0);
	}

	/// <summary>
	/// Sends the message physics would send, as though the tractor drove into other's collider.
	/// </summary>
	void Enter(GameObject other) { game.SendMessage("OnTriggerEnter", other.GetComponent<Collider>()); }

	static GameObject Field() { return Objs("Field", "Field", 1)[0]; }

	[Fact]
	public void LevelStartShowsTheLevelWithItsTimeMusicTractorPaintAndSlider()
	{
		// Level 2 shows Levels[1] only, and takes LevelsTime[1] and EnemyHealthCounterText[1].
		BuildGame(2);
		Assert.True(manager.Levels[1].activeSelf);
		Assert.False(manager.Levels[0].activeSelf || manager.Levels[2].activeSelf);
		Assert.Equal(20, manager.gameTime);
		Assert.Equal("0/2", manager.enemy_health.text);
		Assert.True(music.isPlaying);
		Assert.Same(manager.TractorTaxtures[1], tractor.material.mainTexture);
		Assert.True(manager.AreaSlider.activeSelf);
		Assert.False(manager.HarvestingSlider.activeSelf);
	}

	[Fact]
	public void TheClockCountsDownAndTheMissionFailsAtZero()
	{
		// Timed level 1 has 12 seconds, which is 48 frames of 0.25 seconds.
		BuildGame(1, true);
		Run(3);
		Assert.Equal("00:11:75", manager.gamePlayTime.text);
		Assert.False(manager.timeAlarm.activeSelf);
		// After 8 frames, 2 seconds in, the low-time alarm is on.
		Run(5);
		Assert.True(manager.timeAlarm.activeSelf);
		// At 48 frames the clock reaches zero: the HUD goes, but the fail dialog is not up yet.
		Run(40);
		Assert.False(manager.hud.activeSelf);
		Assert.False(manager.Dialogs[3].activeSelf);
		// The fail dialog, Dialogs[3], comes within 2 more seconds, while time still runs; time
		// freezes within the 3 seconds after that.
		Run(8);
		Assert.True(manager.Dialogs[3].activeSelf);
		Assert.Equal(1, Time.timeScale);
		Run(12);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void ACompletedLevelDoesNotFailWhenItsTimeRunsOut()
	{
		BuildGame(1, true);
		Run(40);
		// Completing before the clock ends stops the clock from failing the level: 24 more frames
		// pass zero with no fail dialog.
		manager.SendMessage("MissionCompleted");
		Run(24);
		Assert.True(manager.Dialogs[1].activeSelf);
		Assert.False(manager.Dialogs[3].activeSelf);
	}

	[Fact]
	public void MissionCompleteCountsTheScoreFreezesTimeAndTheDialogsLeadOn()
	{
		BuildGame(1);
		manager.SendMessage("MissionCompleted");
		// The reward is added at once: 200 plus 100.
		Assert.Equal(300, PlayerPrefs.GetInt("Cash"));
		Assert.False(manager.hud.activeSelf);
		// The win dialog, Dialogs[1], appears within 3 seconds; within 3.5 more the score shows,
		// the music stops and time freezes.
		Run(12);
		Assert.True(manager.Dialogs[1].activeSelf);
		Run(14);
		Assert.Equal("300", manager.ScoreCounter.text);
		Assert.False(music.isPlaying);
		Assert.Equal(0, Time.timeScale);

		// Time is frozen here, so Resume first sets it back to 1 before Pause freezes it again and
		// shows Dialogs[0].
		manager.Resume();
		manager.Pause();
		Assert.Equal(0, Time.timeScale);
		Assert.True(manager.Dialogs[0].activeSelf);
		manager.Resume();
		Assert.Equal(1, Time.timeScale);
		Assert.False(manager.Dialogs[0].activeSelf);
		Assert.True(manager.hud.activeSelf);

		manager.OpenUrl("https://example.org/");
		Assert.Contains("Application.OpenURL https://example.org/", Log);
		// Each load happens on the next frame, so a frame is run before the active scene is
		// checked, and the scene is built again before the next button.
		manager.Retry();
		Engine.Frame(0.25f);
		Assert.Equal("GamePlay", SceneManager.GetActiveScene().name);
		BuildGame(1);
		manager.Menu();
		Engine.Frame(0.25f);
		Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
		BuildGame(1);
		manager.Next();
		Engine.Frame(0.25f);
		Assert.Equal("GamePlay", SceneManager.GetActiveScene().name);
		// Next saves the following level before loading gameplay again.
		Assert.Equal(2, PlayerPrefs.GetInt("Level Number"));
	}

	[Fact]
	public void HealthDropsAndTheMissionFailsAtZero()
	{
		BuildGame(1);
		// Health starts at 100: 40 damage leaves 60, and a further 60 reaches zero.
		manager.CalculatePlayerHealth(40);
		Assert.Equal(60, manager.PlayerHealthSlider.value);
		Assert.True(manager.hud.activeSelf);
		manager.CalculatePlayerHealth(60);
		// Failing on health takes up to 8 frames, 2 seconds, before the HUD goes and Dialogs[3]
		// shows.
		Run(8);
		Assert.False(manager.hud.activeSelf);
		Assert.True(manager.Dialogs[3].activeSelf);
	}

	[Fact]
	public void FieldCountersCountOnlyWithPermissionAndTheLastCompletesTheMission()
	{
		BuildGame(1);
		var field = Field();
		// Without the field entered and permission given, a counter is not counted.
		Enter(counters[0]);
		Assert.Equal(0, game.FarmingAreaMeasure.value);
		// Entering a field shows the permission toggle; the player's answer is its isOn.
		Enter(field);
		Assert.True(game.UserPermissionForCultivationToggle.gameObject.activeSelf);
		game.UserPermissionForCultivationToggle.isOn = true;
		Enter(counters[0]);
		Enter(counters[1]);
		// The count shows after a frame, and counted counters are destroyed.
		Run(1);
		Assert.Equal(2, game.FarmingAreaMeasure.value);
		Assert.True(counters[0] == null && counters[1] == null);
		// The third of three counters completes the mission, which adds the 100 reward.
		Enter(counters[2]);
		Assert.Equal(300, PlayerPrefs.GetInt("Cash"));
		// Leaving the field takes the permission back.
		game.SendMessage("OnTriggerExit", field.GetComponent<Collider>());
		Assert.False(game.UserPermissionForCultivationToggle.isOn);
	}

	[Theory]
	[InlineData(2, "Seeds")]
	[InlineData(3, "Water")]
	[InlineData(4, "Spray")]
	public void EachLevelsEffectShowsWhileAnAreaIsCountedAndHidesOnLeaving(int level, string effect)
	{
		BuildGame(level);
		var field = Field();
		// The level's effect is hidden at start, shows while a counter is counted, and hides again
		// on leaving the field.
		Assert.Null(GameObject.FindWithTag(effect));
		Enter(field);
		game.UserPermissionForCultivationToggle.isOn = true;
		Enter(counters[0]);
		Assert.NotNull(GameObject.FindWithTag(effect));
		game.SendMessage("OnTriggerExit", field.GetComponent<Collider>());
		Assert.Null(GameObject.FindWithTag(effect));
	}

	[Fact]
	public void EachWheatAddsToTheHarvestAndTheLastCompletesTheMission()
	{
		BuildGame(5);
		// Level 5 swaps the area slider for the harvest slider.
		Assert.True(manager.HarvestingSlider.activeSelf);
		Assert.False(manager.AreaSlider.activeSelf);
		Enter(wheat[0]);
		Enter(wheat[1]);
		Run(1);
		Assert.Equal(2, game.WheatCuttingAreaMeasure.value);
		// Cut wheat is destroyed; the third of three completes the mission.
		Assert.True(wheat[0] == null);
		Enter(wheat[2]);
		Assert.Equal(300, PlayerPrefs.GetInt("Cash"));
	}

	[Fact]
	public void BirdsFlyAlongTheirWaypointsWhenTheTractorComesNear()
	{
		BuildGame(1);
		var bird = Obj("Bird");
		bird.AddComponent<Animation>();
		var path = bird.AddComponent<WayPoints>();
		// Disabled until the tractor nears: at speed 4 and 0.25 second frames the bird moves 1
		// unit a frame, exactly the gap between waypoints.
		path.enabled = false;
		path.speed = 4;
		path.waypoints = new[] { Obj("A").transform, Obj("B").transform };
		path.waypoints[0].position = new Vector3(1, 0, 0);
		path.waypoints[1].position = new Vector3(1, 1, 0);
		game.Birds = new[] { bird };
		// No bird trigger yet, so the bird stays at the origin.
		Run(2);
		Assert.Equal(Vector3.zero, bird.transform.position);
		// Entering a Birds trigger starts the fly animation and the path.
		Enter(Objs("Birds", "Birds", 1)[0]);
		Assert.True(bird.GetComponent<Animation>().IsPlaying("fly"));
		// One frame reaches A, the next B, and the one after that is back at A.
		Run(1);
		Assert.Equal(new Vector3(1, 0, 0), bird.transform.position);
		Run(1);
		Assert.Equal(new Vector3(1, 1, 0), bird.transform.position);
		Run(1);
		Assert.Equal(new Vector3(1, 0, 0), bird.transform.position);
	}

	[Fact]
	public void TilledGroundIsLeftOnlyWhenMovingOnAPermittedField()
	{
		BuildGame(1);
		// A second painter shares the tractor's inputs and the back marker.
		var paint = Add<terrainPAint>("Painter");
		paint.RCCINPUTS = game.RCCINPUTS;
		paint.back = game.back;
		paint.backTexture = game.backTexture;
		game.back.transform.position = new Vector3(3, 0, 4);
		var field = Field();
		Enter(field);
		game.UserPermissionForCultivationToggle.isOn = true;
		// The template tagged Tilled is the only Tilled object while the tractor stands still.
		game.TogglePermission();
		Run(1);
		Assert.Single(GameObject.FindGameObjectsWithTag("Tilled"));
		// Moving at 5 km/h on a permitted field leaves two tilled copies in one frame, the last at
		// the back marker.
		game.RCCINPUTS.KMH = 5;
		Run(1);
		var tilled = GameObject.FindGameObjectsWithTag("Tilled");
		Assert.Equal(3, tilled.Length);
		Assert.Equal(game.back.transform.position, tilled[2].transform.position);
		// Off the field, moving leaves no more tilled copies.
		game.SendMessage("OnTriggerExit", field.GetComponent<Collider>());
		Run(1);
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("Tilled").Length);
	}

	[Fact]
	public void SparksFlyOnConcreteAboveTenKmhUntilLeavingIt()
	{
		// Built without BuildGame: only a car, its inputs and a spark template on a concrete
		// trigger.
		var car = Add<sideEffects>("Car");
		car.inputs = Add<RCCDashboardInputs>("Dashboard");
		car.electricEffect = Obj("Spark", "Spark");
		var concrete = Add<BoxCollider>("Road", "Concrete");
		Engine.Frame(0);
		// At 5 km/h on concrete no spark is added; the template is the single Spark.
		car.SendMessage("OnTriggerEnter", concrete);
		car.inputs.KMH = 5;
		car.SendMessage("OnTriggerStay", concrete);
		Assert.Single(GameObject.FindGameObjectsWithTag("Spark"));
		// At 20 km/h each stay message adds one spark, two in all.
		car.inputs.KMH = 20;
		car.SendMessage("OnTriggerStay", concrete);
		car.SendMessage("OnTriggerStay", concrete);
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("Spark").Length);
		// After leaving the concrete, a stray stay message adds none.
		car.SendMessage("OnTriggerExit", concrete);
		car.SendMessage("OnTriggerStay", concrete);
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("Spark").Length);
	}
}
