/*
 * Checks the scripts' behaviour through Scene: each test places the player or sets the inputs,
 * runs frames, then asserts on the agent, animator, sound and expression weight.
 */
using UnityEngine;
using Xunit;

// One class: the stand-ins hold static state, so the tests don't run in parallel.
public class JobTests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so each test starts from a freshly built scene.
	/// </summary>
	readonly Scene scene = new Scene();

	/// <summary>
	/// The player's Update is the first thing sent in the frame, so the whole frame sees the
	/// position set here.
	/// </summary>
	void Step(float x, float z)
	{
		scene.player.transform.position = new(x, 0, z);
		scene.Run(1);
	}

	[Fact]
	public void WalkingFollowsTheCameraYawOnly()
	{
		scene.Input(90, 10, 15, true);
		// Forward turned by 90 degrees of yaw points along +x; the expected point has y 0, so the
		// 30-degree pitch must not tilt the walk.
		scene.eye.transform.rotation = Quaternion.Euler(30, 90, 0);
		scene.Run(10);
		Assert.Equal(0, Vector3.Distance(new Vector3(2.5f, 0, 0), scene.player.transform.position), 3);
	}

	[Theory]
	[InlineData(30, 30, true, 5)]
	[InlineData(4.9f, 30, true, 0)]
	[InlineData(30, 30, false, 0)]
	public void WalkingIsCappedAndNeedsBothHandsAndTriggers(float left, float right, bool rightTrigger, float walked)
	{
		scene.Input(0, left, right, true);
		// Input holds both triggers; only the right one is changed here.
		OVRInput.held[OVRInput.RawButton.RIndexTrigger] = rightTrigger;
		scene.Run(10);
		Assert.Equal(walked, scene.player.transform.position.z, 3);
	}

	[Theory]
	[InlineData(false, "nige")]
	[InlineData(true, null)]
	public void EnteringTheZoneReleasesHer(bool playing, string voice)
	{
		scene.sound.isPlaying = playing;
		// Point (0, 0, 5) is the zone's centre, so the first frame fires its entry.
		Step(0, 5);
		Assert.False(scene.agent.isStopped);
		Assert.Equal(1, scene.Surprised);
		Assert.Equal("run", scene.animator.state);
		Assert.Equal(voice, scene.sound.played?.name);
	}

	[Fact]
	public void SheTakesHerWaypointsInTurnAndWraps()
	{
		Transform[] target = scene.controller.target;
		// Before any frame has run, only Start has set the agent.
		Assert.True(scene.agent.isStopped);
		Assert.Equal(target[0].position, scene.agent.destination);
		foreach (int next in new[] { 1, 2, 0 })
		{
			// Standing 0.4 off a waypoint counts as arriving, and the order 1, 2, 0 shows the wrap
			// back to the first.
			scene.chara.transform.position = scene.agent.destination + new Vector3(0.4f, 0, 0);
			scene.Run(1);
			Assert.Equal(target[next].position, scene.agent.destination);
		}
	}

	[Fact]
	public void HerSpeedIsDrawnOnTheFirstFrameAndEveryThreeSeconds()
	{
		// The range 1 to 2 is the controller's minSpeed and maxSpeed.
		scene.Run(1);
		Assert.InRange(scene.agent.speed, 1, 2);
		scene.agent.speed = 0;
		// Thirty frames in all make three seconds; two more frames allow for rounding in the
		// summed frame time.
		scene.Run(29);
		Assert.Equal(0, scene.agent.speed);
		scene.Run(2);
		Assert.InRange(scene.agent.speed, 1, 2);
	}

	[Fact]
	public void NearVoicePlaysOncePerApproachAndNotAfterTheCatch()
	{
		// She stays at z 10 while stopped, so z 8 is two away from her.
		Step(0, 8);
		Assert.Equal("near", scene.sound.played.name);
		scene.sound.played = null;
		scene.Run(20);
		Assert.Null(scene.sound.played);
		Step(0, 0);
		Step(0, 8);
		Assert.Equal("near", scene.sound.played?.name);
		// z 10 is her own spot, which catches her; after that, coming near again plays nothing.
		Step(0, 10);
		scene.Run(20);
		scene.sound.played = null;
		Step(0, 0);
		Step(0, 8);
		Assert.Null(scene.sound.played);
	}

	[Fact]
	public void TouchingHerCatchesHerOnce()
	{
		scene.agent.isStopped = false;
		Step(0, 10);
		Assert.True(scene.agent.isStopped);
		Assert.Equal("damage", scene.animator.state);
		Assert.Equal("atari", scene.sound.played.name);
		scene.sound.played = null;
		Step(0, 0);
		// Leaving and touching her again fires a second entry, and no sound must follow it.
		Step(scene.chara.transform.position.x, scene.chara.transform.position.z);
		Assert.Null(scene.sound.played);
	}

	[Fact]
	public void HerHeadFollowsTheCamera()
	{
		scene.Input(0, 30, 30, true);
		scene.Run(3);
		// Three frames of walking move the camera away from its starting point first.
		Assert.Equal(Camera.main.transform.position, scene.animator.lookAtPosition);
		Assert.Equal(new[] { 1, 0.7f, 1, 0, 0.9f }, scene.animator.lookAtWeights);
	}
}
