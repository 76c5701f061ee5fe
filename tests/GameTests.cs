/*
 * Plays the game through the same Host calls as the example and checks scene objects, GUI labels
 * and the static state the game scripts keep. The constructor puts that state back to a
 * first-stage start and restarts the host on the title, and most tests then load level01
 * themselves. Play turns input lines into fixed frames, and All, Find and Shows look objects up by
 * name and labels by text. Distances follow from speed 5 per second: one second of stick moves the
 * player 5 units.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game as example/ does and plays it with lines of the example's input.
public class GameTests
{
	/// <summary>
	/// Engine.Load clears only the engine's own lists, so these statics would otherwise carry over
	/// from an earlier test.
	/// </summary>
	public GameTests()
	{
		GUIScript.whichQuest = 1;
		GUIScript.vineKillTally = 0;
		vineCollision.isSelected = false;
		Player.AxeCollidingWithVine = false;
		Host.Start();
	}

	/// <summary>
	/// Each line holds only its own inputs, so a line with no names after its seconds, such as
	/// "0.02 ", releases everything.
	/// </summary>
	static void Play(params string[] lines) => lines.ToList().ForEach(l => Host.Run(l));
	static GameObject[] All(string name) => Engine.objects.Where(g => g.name == name).ToArray();
	/// <summary>
	/// Single throws when no object or more than one has the name.
	/// </summary>
	static GameObject Find(string name) => All(name).Single();
	static bool Shows(string text) => GUI.labels.Any(l => l.text == text);

	// What the game does, one test each.

	[Fact]
	public void TitleTakesAKeyOnlyAfterTheFirstSecond()
	{
		Play("0.5 space");
		Assert.Equal("title", Application.loadedLevelName);
		Assert.Contains(GUI.labels, l => l.text == "press any key" && l.place.x == 400 && l.place.y == 350);
		// Space held for the first 0.5 s is ignored; after 0.6 s released, 0.1 s of space loads
		// the level at the end of a frame.
		Play("0.6", "0.1 space");
		Assert.Equal("level01", Application.loadedLevelName);
	}

	[Fact]
	public void PlayerIdlesRunsAndSwingsWithSound()
	{
		Engine.Load("level01");
		var anim = Find("Player").GetComponent<Animation>();
		Play("0.1");
		Assert.True(anim.IsPlaying("idle"));
		Play("0.2 Vertical=1");
		Assert.True(anim.IsPlaying("run"));
		// The sound has not played 1.1 s into holding Fire1 but has by 1.2 s.
		Play("0.1", "1.1 Fire1");
		Assert.True(anim.IsPlaying("hack"));
		Assert.False(anim.audio.isPlaying);
		Play("0.1 Fire1");
		Assert.True(anim.audio.isPlaying);
	}

	[Theory]
	[InlineData("Horizontal=1", 0)]
	[InlineData("Horizontal=-1", 180)]
	[InlineData("Horizontal=1 Vertical=1", 315)]
	[InlineData("Horizontal=1 Vertical=-1", 45)]
	public void StickTurnsThePlayer(string stick, float angle)
	{
		Engine.Load("level01");
		// A 0.02 s line is one frame, since 0.02 / (1/60) = 1.2 rounds to 1; the first frame sets
		// a known facing before the stick under test.
		Play("0.02 Horizontal=-1 Vertical=1", "0.02 " + stick);
		Assert.Equal(angle, Find("Player").transform.rotation.eulerAngles.y, 2);
	}

	[Fact]
	public void CameraEasesTowardThePlayerBySpeedWhileOn()
	{
		Engine.Load("level01");
		var camera = Find("camera").transform;
		Play("0.02 Horizontal=1 Vertical=1");
		// Speed 5 on X and Z, springiness 30: X eases at 30 x 5/100, Z at 30 x 5/150, toward the player plus (10, 10, 0).
		var step = 5 * Host.frame;
		Assert.Equal(10 - step * Host.frame * 1.5f, camera.position.x, 5);
		Assert.Equal(step * Host.frame, camera.position.z, 5);
		// The camera's z from before the call should stay put through the next 30 frames.
		camera.GetComponent<CameraFollow>().TurnOFfFollow();
		Play("0.5 Horizontal=1");
		Assert.Equal(step * Host.frame, camera.position.z, 5);
	}

	[Fact]
	public void AxeSelectsAVineWithASpinningRing()
	{
		Engine.Load("level01");
		// 42 frames bring the player to z 3.5 and the axe, one unit ahead, to 4.5, inside the
		// 1-unit box of the vine at 5.
		Play("0.7 Horizontal=1");
		Assert.True(vineCollision.isSelected);
		var ring = Find("ring(Clone)").transform;
		Assert.Equal(5, ring.position.z);
		var angle = ring.rotation.eulerAngles.y;
		Play("0.1");
		// Compared modulo 360 because Quaternion.Euler wraps each angle into 0 to 360.
		Assert.Equal((angle + 315) % 360, ring.rotation.eulerAngles.y, 2);
		// 24 frames back put the axe at 2.5, out of the vine's box.
		Play("0.4 Horizontal=-1");
		Assert.False(vineCollision.isSelected);
		Assert.Empty(All("ring(Clone)"));
	}

	[Fact]
	public void SwingKillsTheSelectedVine()
	{
		Engine.Load("level01");
		// The clones were added in marker order, so index 0 is the vine at z 5.
		var vine = All("kudzu(Clone)")[0];
		Play("0.7 Horizontal=1", "1.3 Fire1");
		Assert.Equal(1, GUIScript.vineKillTally);
		Assert.True(vine.GetComponent<AudioSource>().isPlaying);
		Assert.Null(vine.GetComponent<BoxCollider>());
		Assert.False(vineCollision.isSelected);
		Assert.Equal(5, Find("vine death(Clone)").transform.position.z);
		Assert.True(vine.GetComponent<Animation>().IsPlaying("corn kudzu dies"));
		Play("0.8");
		Assert.Contains(vine, Engine.objects);
		Play("0.2");
		Assert.DoesNotContain(vine, Engine.objects);
	}

	[Fact]
	public void SwingKillsTheVineStillTouchedAfterLeavingAnother()
	{
		Engine.Load("level01");
		var vines = All("kudzu(Clone)");
		// After 0.9 s right the axe at 5.5 touches both vines (5 and 5.8); 0.2 s back leaves it at
		// 4.5, touching only the first.
		vines[1].transform.position = new Vector3(0, 0, 5.8f);
		Play("0.9 Horizontal=1", "0.2 Horizontal=-1", "1.3 Fire1");
		Assert.Null(vines[0].GetComponent<BoxCollider>());
		Assert.NotNull(vines[1].GetComponent<BoxCollider>());
	}

	[Fact]
	public void FourthKillSendsThePlayerToTheFarmer()
	{
		Engine.Load("level01");
		Play("0.02");
		Assert.True(Shows("[Texture2D]") && Shows("0") && Shows("--Invasive kudzu killed: 0/4"));
		// One more kill makes 4.
		GUIScript.vineKillTally = 3;
		Play("0.7 Horizontal=1", "1.3 Fire1");
		Assert.Equal(2, GUIScript.whichQuest);
		Assert.True(Shows("--Return to farmer Mark!"));
		// 1.8 s left moves the player 9 units from 3.5 to z -5.5, into the Farmer's box at -5.
		Play("1.8 Horizontal=-1");
		Assert.True(GUIScript.whichQuest > 2);
	}

	[Fact]
	public void StageThreeSproutsVinesAtTheFirstFourMarkers()
	{
		Engine.Load("level01");
		GUIScript.whichQuest = 3;
		Play("0.15");
		// Skip(4) passes the vines placed at load; after 9 frames only the first sprout exists,
		// and the fifth marker never gets one.
		Assert.Equal(new[] { 5f }, All("kudzu(Clone)").Skip(4).Select(g => g.transform.position.z));
		Play("0.3");
		var sprouted = All("kudzu(Clone)").Skip(4).ToArray();
		Assert.Equal(new[] { 5f, 10, 15, 20 }, sprouted.Select(g => g.transform.position.z));
		Assert.All(sprouted, g => Assert.True(g.GetComponent<Animation>().IsPlaying("corn emerge")));
		Play("1.1");
		Assert.All(sprouted, g => Assert.True(g.GetComponent<Animation>().IsPlaying("corn loop")));
		Assert.Equal(4, GUIScript.whichQuest);
		Assert.True(Shows("Return to the farm and collect four rootcrowns for farmer Mark") && Shows("--Root Crowns obtained: 0/4"));
	}

	[Fact]
	public void GlowFollowsTheSine()
	{
		Engine.Load("level01");
		Play("8");
		// 480 frames; the intensity runs from 2 to 8.
		Assert.Equal(System.MathF.Abs(System.MathF.Sin(Time.time * 0.5f) * 6) + 2, Find("light").GetComponent<Light>().intensity, 4);
	}

	[Fact]
	public void HeldHSpawnsAFlameAtTheThrowerEachFrame()
	{
		Engine.Load("level01");
		// 12 frames put the player at z 1; six frames of h give six flames, and the frames without
		// h add none.
		Play("0.2 Horizontal=1", "0.1 h", "0.1");
		Assert.Equal(6, All("flame(Clone)").Length);
		Assert.All(All("flame(Clone)"), g => Assert.Equal(1, g.transform.position.z, 3));
	}

	[Fact]
	public void DeathEffectGoesAfterFiveSeconds()
	{
		Engine.Load("level01");
		Play("0.02");
		All("kudzu(Clone)")[0].GetComponent<Vine>().Die();
		// The effect is still there 4.92 s after Die and gone by 5.12 s.
		Play("4.9");
		Assert.Single(All("vine death(Clone)"));
		Play("0.2");
		Assert.Empty(All("vine death(Clone)"));
	}

	// The rules it rests on.

	[Fact]
	public void CameraSpringinessHoldsWhileSlowingAndResetsOnlyAtRest()
	{
		Engine.Load("level01");
		var camera = Find("camera").transform;
		var player = Find("Player").transform;
		Play("0.02 Horizontal=1");
		// The expected step is the gap times one frame times rate: 1 while slowing from full to
		// half stick and to rest, 0.5 for half stick after rest.
		foreach (var (stick, rate) in new[] { ("Horizontal=0.5", 1f), ("", 1f), ("Horizontal=0.5", 0.5f) })
		{
			var z = camera.position.z;
			Play("0.02 " + stick);
			Assert.Equal(z + (player.position.z - z) * Host.frame * rate, camera.position.z, 5);
		}
	}

	[Fact]
	public void CameraWithoutControllerEasesAtSpringinessAndWithoutTargetStays()
	{
		Engine.Load("level01");
		var follow = Find("camera").GetComponent<CameraFollow>();
		follow.thingToFollow = Find("Farmer").transform;
		Play("0.02");
		// The Farmer has no CharacterController, so one frame at springiness 30 covers 5 × 30/60 =
		// 2.5 units, to z -2.5.
		Assert.Equal(-5 * 30 * Host.frame, follow.transform.position.z, 4);
		Object.Destroy(Find("Farmer"));
		Play("0.1");
		Assert.Equal(-5 * 30 * Host.frame, follow.transform.position.z, 4);
	}

	[Fact]
	public void DieCountsOnceAndOnlyInStageOne()
	{
		Engine.Load("level01");
		Play("0.02");
		var vines = All("kudzu(Clone)").Select(g => g.GetComponent<Vine>()).ToArray();
		vines[0].Die();
		vines[0].Die();
		Assert.Equal(1, GUIScript.vineKillTally);
		GUIScript.whichQuest = 2;
		vines[1].Die();
		Assert.Equal(1, GUIScript.vineKillTally);
	}

	[Fact]
	public void SwingWithoutContactOrSelectionKillsNothing()
	{
		Engine.Load("level01");
		// The axe leaves the vine, so the forced selection is swung without contact, then contact
		// is regained with selection forced off.
		Play("0.7 Horizontal=1", "0.4 Horizontal=-1");
		vineCollision.isSelected = true;
		Play("1.3 Fire1", "0.4 Horizontal=1");
		vineCollision.isSelected = false;
		Play("1.3 Fire1");
		Assert.Equal(0, GUIScript.vineKillTally);
	}

	[Fact]
	public void QuestMovesOnOnlyFromItsOwnStage()
	{
		Engine.Load("level01");
		// 22 frames left take the player to z -5.5, at the Farmer, while still in stage 1.
		Play("1.1 Horizontal=-1");
		Assert.Equal(1, GUIScript.whichQuest);
		GUIScript.whichQuest = 4;
		GUIScript.vineKillTally = 4;
		Play("0.02");
		Assert.Equal(4, GUIScript.vineKillTally);
	}
}
