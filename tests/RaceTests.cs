/*
 * Drives the race scene garage 3: gears, steering, braking, suspension, the pause menu and the
 * camera's Check1 cut. Scenes.Speed and Scenes.Ground set the bike's speed and wheel contact, and
 * Host.held and Host.pressed feed input to the frames Host.Run steps through.
 */
using RacingGameKit;
using UnityEngine;
using Xunit;

public class RaceTests
{
	/// <summary>
	/// Sends Move as well, since before it no steering is read and the gear stays at 1.
	/// </summary>
	static MyAI Bike(float kmh)
	{
		Game.Open("garage 3");
		Scenes.Speed(kmh);
		MyAI bike = Game.Script<MyAI>("Bike");
		bike.gameObject.SendMessage("Move");
		return bike;
	}

	static void Key(string key)
	{
		Host.pressed.Add(key);
		Host.Frame();
	}

	[Fact]
	public void AfterMoveTheBikeShiftsUpWithSpeed()
	{
		MyAI bike = Bike(40);
		Host.Run(2);
		Assert.Equal(40, bike.speed, 1);
		Assert.Equal(2, bike.currentGear);
		Assert.True(bike.switchGear.isPlaying);
		// Pitch climbs from 1 at idle RPM to 2 at shift-up RPM, so halfway between gives 1.5.
		Assert.Equal(1 + (bike.motorRPM - bike.idleRPM) / (bike.shiftUpRPM - bike.idleRPM), bike.audio.pitch, 3);
	}

	[Fact]
	public void NoInputIsReadBeforeMove()
	{
		Game.Open("garage 3");
		MyAI bike = Game.Script<MyAI>("Bike");
		Scenes.Speed(40);
		Host.held.Add("right");
		Host.Run(1);
		Assert.Equal(0, bike.steer2);
		Assert.Equal(1, bike.currentGear);
		bike.gameObject.SendMessage("Move");
		Host.Run(0.5f);
		Assert.True(bike.steer2 > 0);
	}

	[Fact]
	public void AutomaticGearsShiftDownBelowShiftDownRpm()
	{
		MyAI bike = Bike(40);
		// Gear 2 is reached first, so the drop to 10 km/h has a gear to shift down from.
		Host.Run(2);
		Scenes.Speed(10);
		Host.Run(2);
		Assert.Equal(1, bike.currentGear);
	}

	[Fact]
	public void ManualShiftIsBlockedWithinItsDelay()
	{
		Game.Open("garage 3");
		MyAI bike = Game.Script<MyAI>("Bike");
		bike.automatic = false;
		Key("page up");
		// The second press falls within the shift delay and is dropped; no Move is sent, yet
		// manual keys still shift.
		Key("page up");
		Assert.Equal(2, bike.currentGear);
		Host.Run(1);
		Key("page down");
		Assert.Equal(1, bike.currentGear);
	}

	[Fact]
	public void BrakingLightsTheBrakeLightsAndSmokesTheBackWheel()
	{
		MyAI bike = Bike(40);
		Scenes.Ground(true);
		Host.Run(1);
		Light light = bike.brakeLights[0];
		Assert.True(light.intensity < 0.1f);
		Host.held.Add("Jump");
		Host.Run(0.5f);
		Assert.True(light.intensity > 7);
		// Of the scene's two wheel smoke objects, braking turns on only the second one's emitter
		// and sound.
		GameObject[] smoke = Host.objects.FindAll(o => o.name == "WheelParticle").ToArray();
		Assert.Equal(2, smoke.Length);
		Assert.False(smoke[0].GetComponent<ParticleEmitter>().emit);
		Assert.True(smoke[1].GetComponent<ParticleEmitter>().emit);
		Assert.True(smoke[1].audio.isPlaying);
	}

	[Fact]
	public void SteerAngleIsCutBySpeedAndTheBikeLeansIntoTheTurn()
	{
		MyAI bike = Bike(0);
		Host.held.Add("right");
		Host.Frame();
		WheelCollider front = Game.Find("WheelCollider").GetComponent<WheelCollider>();
		Assert.Equal(30, front.steerAngle);
		Scenes.Speed(90);
		Host.Run(1);
		// At 90 km/h the steer angle is cut from 30 to 10, a third of full lock.
		Assert.Equal(10, front.steerAngle, 3);
		Assert.True(bike.transform.eulerAngles.z < -5);
	}

	[Fact]
	public void AnAirborneWheelsAxleHangsAtFullSuspension()
	{
		// Load without a frame, so rest is the axle's height before any script runs.
		Game.Load("garage 3");
		Transform axle = Game.Find("BackAxle").transform;
		float rest = axle.localPosition.y;
		Host.Frame();
		// Without ground contact the axle hangs suspensionDistance below rest.
		Assert.Equal(rest - Game.Script<MyAI>("Bike").suspensionDistance, axle.localPosition.y, 3);
		Scenes.Ground(true);
		Host.Frame();
		Assert.Equal(rest, axle.localPosition.y, 3);
	}

	static void Pause(bool muted)
	{
		Game.Open("garage 3");
		mute.mute1 = muted;
		Key("escape");
		// A second passes the quarter second after which the pause stops time, so the pause menu
		// then takes taps.
		Host.Run(1);
	}

	[Fact]
	public void PauseButtonSilencesSlidesInTheMenuAndStopsTimeAfterAQuarterSecond()
	{
		Game.Open("garage 3");
		Game.Tap("pause");
		Assert.Equal(0, AudioListener.volume);
		Assert.False(Game.Find("FINISH").audio.enabled);
		Assert.False(Game.Find("Bike").audio.enabled);
		Host.Run(0.2f);
		Assert.Equal(1, Time.timeScale);
		Host.Run(0.1f);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, Game.Find("Pausemenu").transform.position.x, 3);
		Game.Tap("more gam");
		Assert.Contains("OpenURL YOUR_MORE_GAMES_URL", Host.log);
	}

	[Fact]
	public void PauseMenuTapsAreIgnoredWhileTimeRuns()
	{
		Game.Open("garage 3");
		Key("escape");
		Host.Run(0.2f);
		// Only 0.2 s have passed and time still runs, so the tap is ignored.
		Game.Tap("HOME");
		Assert.Equal("garage 3", Game.Scene);
	}

	[Fact]
	public void HomeRestoresTheMutedVolumeAndOpensTheMenuAtScreenFour()
	{
		Pause(true);
		Game.Tap("HOME");
		// Muted before the pause, the volume stays 0 after Home; unmuted, Retry and Close below
		// give 1.
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(4, mynewmeu.numbers);
		Assert.Equal("new menu", Game.Scene);
	}

	[Fact]
	public void RetryRestoresTheVolumeAndReloadsTheRace()
	{
		Pause(false);
		Game.Tap("REPLAY");
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("garage 3", Game.Scene);
		Assert.Equal(0, Time.timeSinceLevelLoad);
	}

	[Fact]
	public void CloseRestoresTheVolumeAndReturnsToTheRace()
	{
		Pause(false);
		Game.Tap("CLOSE");
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal(1, Time.timeScale);
		Assert.True(Game.Find("FINISH").audio.enabled);
		Host.Run(0.3f);
		Assert.Equal(2, Game.Find("Pausemenu").transform.position.x, 3);
	}

	[Fact]
	public void APauseWhilePausedDoesNotStopTimeAgainAfterClose()
	{
		Pause(false);
		Key("escape");
		Game.Tap("CLOSE");
		// The second escape came while paused; a second later time must still run.
		Host.Run(1);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void Check1TurnsTheCameraToTheRoyalRiderThenBackToThePlayer()
	{
		Game.Open("garage 3");
		Host.Run(2.1f);
		GameObject camera = Game.Find("Camera");
		Race_Camera race = camera.GetComponent<Race_Camera>();
		camera.SendMessage("Check1");
		// Damping is 0 at once; the cut to RoyalRider comes 0.2 s later and lasts under 3 s.
		Assert.Equal(0, race.GameCameraSettings.RotationDamping);
		Host.Run(0.2f);
		Assert.Same(Game.Find("RoyalRider").transform, race.target);
		Assert.True(race.DynamicFOVSettings.Enabled);
		Host.Run(3);
		Assert.Same(Game.Find("_CameraTarget").transform, race.target);
		Assert.Equal(2, race.GameCameraSettings.RotationDamping);
	}
}
