/*
 * xUnit tests for the game's scripts outside the flight controls: mission objectives, people
 * walking and climbing to be rescued, the radar, the path, rotation and the follower. Each builds
 * its objects through Host, sends Start and steps Host.Frame, then reads positions, tags and
 * GameConstants.isGameOver.
 */
using UnityEngine;
using Xunit;

public class GameTests : SceneTest
{
	private static AirCraftHandler Aircraft (params int[] objectives)
	{
		AirCraftHandler aircraft = Host.Create ("HelicopterApache", null, "Player").AddComponent<AirCraftHandler> ();
		aircraft.missionLevels.levelValues = objectives;
		return aircraft;
	}

	[Fact]
	public void ObjectivesCountOnlyInOrderAndTheLastCompletesTheMission ()
	{
		AirCraftHandler aircraft = Aircraft (6, 1, 5);
		// 6 is due first, so 1 is ignored; after 6, 5 is ignored until 1 is met, and 5 then meets
		// the last objective.
		aircraft.CheckMissionStat (1);
		aircraft.CheckMissionStat (6);
		aircraft.CheckMissionStat (5);
		Assert.False (GameConstants.isGameOver);
		aircraft.CheckMissionStat (1);
		aircraft.CheckMissionStat (5);
		Assert.True (GameConstants.isGameOver);
		// Once the game is over CheckMissionStat checks nothing, so this call reads no value past
		// the last objective.
		aircraft.CheckMissionStat (5);
	}

	[Fact]
	public void NoObjectivesSetMeansNothingCounts ()
	{
		// A null argument for a params array passes null itself, leaving levelValues null.
		AirCraftHandler aircraft = Aircraft (null);
		Assert.Equal (-1, aircraft.missionLevels.GetLevelValue (0));
		// With no values GetLevelValue gives -1, so stat 6 meets nothing.
		aircraft.CheckMissionStat (6);
		Assert.False (GameConstants.isGameOver);
	}

	[Fact]
	public void PeopleWalkClimbAndTheLastRescueCompletesTheObjective ()
	{
		Aircraft (9);
		GameObject[] people = { Host.Create ("Man", null, "people"), Host.Create ("Woman", null, "people") };
		foreach (GameObject person in people) {
			person.AddComponent<Animation> ().Play ("Walk");
			person.AddComponent<PeopleScript> ();
		}
		Host.Send ("Start", people);
		Host.Frame (people);
		// Walking moves a person 0.4 along z each frame: one frame gives 0.4, and the second
		// person reaches 0.8 after two.
		Assert.Equal (0.4f, people [0].transform.position.z, 3);
		people [0].SendMessage ("OnCollisionEnter", new Collision (Host.Create ("Rope", null, "rope")));
		// Touching the rope switches the person to climbing, and the next frame lifts them to y 2.
		Assert.Equal ("climb", people [0].tag);
		Host.Frame (people);
		Assert.Equal (2f, people [0].transform.position.y, 3);
		Assert.Equal (0.8f, people [1].transform.position.z, 3);
		GameObject top = Host.Create ("Top", null, "climbHurdle1");
		people [0].SendMessage ("OnCollisionEnter", new Collision (top));
		Assert.False (people [0].activeSelf);
		Assert.False (GameConstants.isGameOver);
		people [1].SendMessage ("OnCollisionEnter", new Collision (GameObject.Find ("HelicopterApache")));
		people [1].SendMessage ("OnCollisionEnter", new Collision (top));
		// The objective completes only when the second person reaches the top.
		Assert.True (GameConstants.isGameOver);
	}

	[Fact]
	public void RadarHidesBannerAndFollowsTheAircraft ()
	{
		MoPubAds.showBanner ();
		GameObject aircraft = Host.Create ("Aircraft");
		aircraft.transform.position = new Vector3 (5, 30, 7);
		aircraft.transform.Rotate (0, 40, 0);
		GameObject icon = Host.Create ("planeId");
		RadarController radar = Host.Create ("Radar").AddComponent<RadarController> ();
		radar.transform.position = new Vector3 (0, 100, 0);
		radar.AircraftModel = aircraft;
		Host.Send ("Start", radar.gameObject);
		Assert.False (MoPubAds.isBannerShown);
		Host.Frame (radar.gameObject);
		// The radar keeps its own height 100 and takes the aircraft's x and z.
		Assert.Equal ("(5.0, 100.0, 7.0)", radar.transform.position.ToString ());
		// The planeId icon turns about z by the aircraft's 40-degree turn about y.
		Assert.Equal (40f, icon.transform.localEulerAngles.z);
	}

	[Fact]
	public void PathCollectsChildNodesInOrderAndDrawsSegments ()
	{
		GameObject path = Host.Create ("Path");
		Transform a = Host.Create ("A", path.transform).transform, b = Host.Create ("B", path.transform).transform;
		Transform c = Host.Create ("C", b).transform;
		c.localPosition = new Vector3 (0, 0, 2);
		path.AddComponent<PathWay> ();
		Host.Send ("Start", path);
		// Nodes are gathered depth first, so B's child C follows B.
		Assert.Equal (new[] { a, b, c }, path.GetComponent<PathWay> ().nodes);
		// Lines run one unit above the nodes, A to B then B to C; carriage returns are dropped so
		// either line ending passes.
		Assert.Equal ("DrawLine (0.0, 1.0, 0.0) (0.0, 1.0, 0.0)\nDrawLine (0.0, 1.0, 0.0) (0.0, 1.0, 2.0)\n",
			Output (() => Host.Frame (path)).Replace ("\r", ""));
	}

	[Fact]
	public void RotationTurnsHalfADegreeAFrameWhileEnabled ()
	{
		RotationScript rotation = Host.Create ("Rotor").AddComponent<RotationScript> ();
		Host.Frame (rotation.gameObject);
		Host.Frame (rotation.gameObject);
		// Two frames at half a degree each give 1 degree.
		Assert.Equal (1f, rotation.transform.localEulerAngles.y);
		rotation.enabledRotation = false;
		Host.Frame (rotation.gameObject);
		Assert.Equal (1f, rotation.transform.localEulerAngles.y);
	}

	[Fact]
	public void FollowerIsSentToTheDestinationEveryFrame ()
	{
		PlayerChildHandler follower = Host.Create ("Follower").AddComponent<PlayerChildHandler> ();
		NavMeshAgent agent = follower.gameObject.AddComponent<NavMeshAgent> ();
		follower.destination = Host.Create ("Leader").transform;
		Host.Send ("Start", follower.gameObject);
		foreach (float z in new[] { 3f, 8f }) {
			follower.destination.position = new Vector3 (1, 0, z);
			Host.Frame (follower.gameObject);
			// Checking two positions shows the destination is set every frame, not only at Start.
			Assert.Equal (z, agent.destination.z);
		}
	}
}
