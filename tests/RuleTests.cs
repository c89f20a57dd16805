/*
 * Checks the finer rules behind the jobs: the name filter, skin wrapping and unlocks, turn inputs,
 * bot steering and respawn, the online scoreboard, pickups and their timers, a lost server, 1v1
 * results, ad counting, and the trail mesh and collider. Physics is stepped one tick at a time
 * through Play.Step, and each move is compared against four fixed one-tick headings. Private bot
 * fields are read by reflection through Play.Field, so renaming a field there breaks these tests.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests
{
	/// <summary>
	/// One tick of movement per heading, as the car steps 0.17 in offline runs.
	/// </summary>
	static readonly Vector2 Up = new Vector2(0, 0.17f), Down = new Vector2(0, -0.17f), Left = new Vector2(-0.17f, 0), Right = new Vector2(0.17f, 0);

	[Fact]
	public void Bad_word_filter_finds_words_inside_longer_ones_and_in_capitals()
	{
		Play.Menu();
		UIController names = Play.Find<UIController>();
		// A banned word is found inside a longer word and when written in capitals.
		Assert.True(names.HasBadWords("Classic"));
		Assert.True(names.HasBadWords("BIGSHITTY"));
		Assert.False(names.HasBadWords("Roadrunner"));
	}

	[Fact]
	public void Skins_wrap_both_ways_and_skins_1_to_5_follow_their_unlock()
	{
		// Unlock5 is set before boot; Left then Right wraps from 0 to 59 and back to 0.
		PlayerPrefs.SetInt("Unlock5", 0);
		Play.Menu("call MainMenuScript.CharacterSelectButton", "wait 0.6", "call CharacterSelectScript.LeftButton", "call CharacterSelectScript.RightButton");
		Assert.Equal(0, CharacterSelectScript.skinNumber);
		// Skin 1 follows Unlock5, so turning the unlock on while the screen is open makes skin 1
		// playable, with an empty hint.
		PlayerPrefs.SetInt("Unlock5", 1);
		Play.Run("call CharacterSelectScript.RightButton");
		Assert.True(CharacterSelectScript.canPlay);
		Assert.Equal("", Play.Text("Hint"));
		Play.Run("call CharacterSelectScript.RightButton");
		Assert.False(CharacterSelectScript.canPlay);
		Assert.Equal("Rate the Game", Play.Text("Hint"));
		// Skin 2 follows Unlock1, which the rate button sets; stepping away and back re-reads the
		// lock.
		Play.Run("call MainMenuScript.RateButton", "wait 0.3", "call CharacterSelectScript.LeftButton", "call CharacterSelectScript.RightButton");
		Assert.True(CharacterSelectScript.canPlay);
	}

	static OfflinePlayer OfflineRun()
	{
		// Boots into an offline run and stops 0.5 s in, before any turn has been made.
		Play.Menu("call MainMenuScript.PlayOfflineButtonDown", "wait 0.5");
		return Play.Find<OfflinePlayer>();
	}

	[Fact]
	public void Pointer_taps_turn_relative_to_the_heading_and_early_taps_are_dropped_for_0_3_s()
	{
		OfflinePlayer player = OfflineRun();
		// Two lefts in a row turn only once, from up to left.
		Play.Run("call OfflinePlayer.OnPointerDownLeft", "call OfflinePlayer.OnPointerDownLeft");
		Assert.Equal(Left, Play.Step(player.myRigidBody));
		// After 0.3 s a further left turns left of the current heading, from left to down.
		Play.Run("wait 0.3", "call OfflinePlayer.OnPointerDownLeft");
		Assert.Equal(Down, Play.Step(player.myRigidBody));
		// After the 4 s wait, two rights in a row both turn, down to left to up, so the drop seen
		// above does not happen here.
		Play.Run("wait 4", "call OfflinePlayer.OnPointerDownRight", "call OfflinePlayer.OnPointerDownRight");
		Assert.Equal(Up, Play.Step(player.myRigidBody));
		Play.Run("call OfflinePlayer.OnPointerDownRight");
		Assert.Equal(Right, Play.Step(player.myRigidBody));
	}

	[Fact]
	public void Controller_and_swipe_turns_set_a_direction_and_never_reverse()
	{
		OfflinePlayer player = OfflineRun();
		// Down while heading up would reverse the car, so it is ignored.
		Play.Run("call OfflinePlayer.ControllerDown");
		Assert.Equal(Up, Play.Step(player.myRigidBody));
		// Right right after Left would reverse, so the left heading stays.
		Play.Run("call OfflinePlayer.ControllerLeft", "call OfflinePlayer.ControllerRight");
		Assert.Equal(Left, Play.Step(player.myRigidBody));
		// A 200-unit downward swipe while heading up would reverse, so the car keeps going up.
		Play.Run("call OfflinePlayer.ControllerUp", "swipe 100 300 100 100", "wait 0.2");
		Assert.Equal(Up, Play.Step(player.myRigidBody));
		Play.Run("swipe 100 100 300 110", "wait 0.2");
		Assert.Equal(Right, Play.Step(player.myRigidBody));
		// A 40-unit vertical swipe leaves the heading unchanged, unlike the 200-unit swipes around
		// it.
		Play.Run("swipe 100 100 100 140", "wait 0.2");
		Assert.Equal(Right, Play.Step(player.myRigidBody));
		Play.Run("swipe 100 300 110 100", "wait 0.2");
		Assert.Equal(Down, Play.Step(player.myRigidBody));
	}

	static MonoBehaviour[] Bots()
	{
		// Takes the first behaviour on each live object whose type name starts with
		// PlayerAIWanderer, so each numbered bot class is found once.
		return Engine.Live().Select(g => g.GetComponents<MonoBehaviour>().FirstOrDefault(b => b.GetType().Name.StartsWith("PlayerAIWanderer")))
			.Where(b => b != null).ToArray();
	}

	[Fact]
	public void Bots_never_reverse_and_repeat_a_choice_at_most_twice()
	{
		Play.Menu("call MainMenuScript.PlayOfflineButtonDown", "wait 0.5");
		MonoBehaviour[] bots = Bots();
		// The offline run holds 14 bots.
		Assert.Equal(14, bots.Length);
		Rigidbody2D[] bodies = bots.Select(b => b.GetComponent<Rigidbody2D>()).ToArray();
		Vector2[] last = new Vector2[bots.Length];
		bool[] repeated = new bool[bots.Length];
		for (int tick = 0; tick < 3000; tick++)
		{
			Vector2[] steps = Play.Step(bodies);
			for (int i = 0; i < bots.Length; i++)
			{
				Vector2 moved = steps[i];
				// Ticks where a bot does not move are skipped and keep its last move, so a pause
				// cannot hide a reversal.
				if (moved.magnitude == 0) continue;
				string name = bots[i].GetType().Name;
				// A negative dot product means opposite headings: up (0, 0.17) after down (0,
				// -0.17) gives -0.0289.
				Assert.False(moved.x * last[i].x + moved.y * last[i].y < 0, name + " reversed");
				last[i] = moved;
				if (Play.Field<Vector2>(bots[i], "direction").x != 0)
					Assert.False(Play.Field<bool>(bots[i], "goingUp") || Play.Field<bool>(bots[i], "goingDown"), name + " keeps an up or down flag heading sideways");
				foreach (string counter in new[] { "upTurnCounter", "downTurnCounter", "leftTurnCounter", "rightTurnCounter" })
					Assert.True(Play.Field<int>(bots[i], counter) <= 2);
				// Records whether each bot ever had a down, left or right repeat counter above
				// zero during the 3000 ticks.
				repeated[i] |= Play.Field<int>(bots[i], "downTurnCounter") + Play.Field<int>(bots[i], "leftTurnCounter") + Play.Field<int>(bots[i], "rightTurnCounter") > 0;
			}
		}
		Assert.All(repeated, Assert.True);
	}

	[Fact]
	public void Each_bot_comes_back_to_its_own_start_3_s_after_it_dies()
	{
		Play.Menu("call MainMenuScript.PlayOfflineButtonDown");
		while (Engine.scene != 3) Engine.Step();
		MonoBehaviour[] bots = Bots();
		Vector2[] starts = bots.Select(b => b.GetComponent<Rigidbody2D>().position).ToArray();
		// A bot touching its own trail does not die.
		Play.Run("wait 2", "hit PlayerAIWanderer7 BotTrail7", "hit PlayerAIWanderer11 BotTrail11");
		Assert.False(Play.Find<PlayerAIWanderer7>().isDead);
		Assert.True(Play.Field<bool>(Play.Find<PlayerAIWanderer11>(), "isAlive"));
		// Every bot dies in the dead zone, then touches it again 1 s later while still dead.
		foreach (MonoBehaviour bot in bots) Play.Run("hit " + bot.GetType().Name + " Deadzone");
		Play.Run("wait 1");
		foreach (MonoBehaviour bot in bots) Play.Run("hit " + bot.GetType().Name + " Deadzone");
		// 3.04 s after the first death, each bot is within 0.5 of its own start.
		Play.Run("wait 2.04");
		Rigidbody2D[] bodies = bots.Select(b => b.GetComponent<Rigidbody2D>()).ToArray();
		for (int i = 0; i < bots.Length; i++)
			Assert.True((bodies[i].position - starts[i]).magnitude < 0.5f, bots[i].GetType().Name + " came back elsewhere " + bodies[i].position + starts[i]);
		// A second contact while dead starts no second respawn, which would pull the bot back again.
		for (int tick = 0; tick < 75; tick++)
		{
			// Over the next 75 ticks, no bot jumps 0.3 or more in a single tick.
			Vector2[] steps = Play.Step(bodies);
			for (int i = 0; i < bots.Length; i++)
				Assert.True(steps[i].magnitude < 0.3f, bots[i].GetType().Name + " respawned twice");
		}
	}

	[Fact]
	public void Online_scoreboard_ranks_the_scores_and_the_crown_goes_to_the_first()
	{
		// Two peers join with scores 5 and 3; after 4 s the board ranks them, while the local
		// score of 0 earns no crown.
		Play.Menu("call UIController.SetPlayerName Ann", "call MainMenuScript.PlayButtonDown", "wait 1",
			"peer join bob", "peer join carl", "peer score bob 5", "peer score carl 3", "wait 4");
		Player player = Play.Find<Player>();
		Assert.Equal("1. bob", Play.Text("FirstDisplay"));
		Assert.Equal("5", Play.Text("FirstScore"));
		Assert.Equal("2. carl", Play.Text("SecondDisplay"));
		Assert.Equal("3", Play.Text("SecondScore"));
		Assert.False(player.crownImage.activeSelf);

		PhotonNetwork.player.name = "Ann";
		// The peer's giveScore RPC puts +20 on the peer's car and raises the local score to 20, so
		// the local player takes first place and the crown. The crown is also sent to the others
		// by RPC.
		Play.Run("peer car bob", "peer rpc bob giveScore bob", "wait 4");
		Assert.Equal("+20", Play.Object("bob/PlayerCar").GetComponent<Player>().TrailKillText.text);
		Assert.Equal("1. Ann", Play.Text("FirstDisplay"));
		Assert.Equal("20", Play.Text("FirstScore"));
		Assert.Equal("2. bob", Play.Text("SecondDisplay"));
		Assert.True(player.crownImage.activeSelf);
		Assert.True(Play.Printed("Photon: RPC renderCrown of view 1001 sent to others"));

		// With the local player and a peer tied at 20, the local player is listed above the peer.
		// Losing first place removes the crown.
		Play.Run("peer score carl 30", "peer score bob 20", "wait 4");
		Assert.Equal(new[] { "1. carl", "2. Ann", "3. bob" }, new[] { "FirstDisplay", "SecondDisplay", "ThirdDisplay" }.Select(Play.Text));
		Assert.Equal("20", Play.Text("ThirdScore"));
		Assert.False(player.crownImage.activeSelf);
	}

	[Fact]
	public void Online_pickups_power_ups_and_the_speed_boost()
	{
		// 27 s into the run, the base speed is 0.25.
		Play.Menu("call MainMenuScript.PlayButtonDown", "wait 27");
		Player player = Play.Find<Player>();
		Assert.Equal(0.25f, player.playerSpeed);
		// X2Fuel raises the speed to 0.75 for about 3.3 s.
		Play.Run("hit Player X2Fuel");
		Assert.Equal(0.75f, player.playerSpeed, 4);
		Play.Run("wait 3.3");
		// Ten grid hits after the fuel pickup show a score of 20, and the speed is back to base.
		for (int i = 0; i < 10; i++) Play.Run("hit Player WhiteGrid");
		Assert.Equal("20", Play.Text("ScoreText"));
		Assert.Equal(0.25f, player.playerSpeed, 4);
		Play.Run("call Player.SpeedBoost");
		Assert.Equal(0.75f, player.playerSpeed, 4);
		Play.Run("wait 3.3");
		Assert.Equal(0.25f, player.playerSpeed, 4);

		// X3Trail triples the trail lifetime from 4 to 12 for about 10 s.
		Play.Run("hit Player X3Trail");
		Assert.Equal(12f, player.trailController.lifeTime);
		Play.Run("wait 10.1");
		Assert.Equal(4f, player.trailController.lifeTime);
	}

	[Fact]
	public void Online_run_returns_to_the_menu_when_the_server_is_lost()
	{
		Play.Menu();
		// With the server out of reach, Play prints the failure within 0.6 s and reloads the menu
		// a second time.
		PhotonNetwork.serverReachable = false;
		Play.Run("call MainMenuScript.PlayButtonDown", "wait 0.6");
		Assert.True(Play.Printed("Connection Failed"));
		Assert.Equal(1, Engine.scene);
		Assert.Equal(2, Play.Count("Scene 1 loaded"));
	}

	[Fact]
	public void Waiting_room_rehosts_on_a_high_ping_and_returns_when_the_opponent_leaves()
	{
		// A ping over 100 makes the waiting room retry joining instead of hosting.
		Play.Menu("peer ping 150", "call MainMenuScript.ChangeModes", "wait 1.1", "call MainMenuScript.Play1V1ButtonDown", "wait 0.6");
		Assert.True(Play.Printed("Ping over 100, Retrying to join instead of Host"));
		// An opponent who leaves during the waiting room sends the player back to the menu within
		// 2.1 s.
		Play.Run("peer ping 20", "call OnevsOneWaitingRoom.RefreshJoinRoom", "wait 0.2", "peer join bob", "wait 0.5", "peer leave bob", "wait 2.1");
		Assert.True(Play.Printed("Player Disconnected: Returning to Menu"));
		Assert.Equal(1, Engine.scene);
	}

	[Fact]
	public void A_1v1_is_counted_once_a_match()
	{
		Play.Menu("call MainMenuScript.ChangeModes", "wait 1.1", "call MainMenuScript.Play1V1ButtonDown", "wait 0.6",
			"peer join bob", "wait 3.2", "peer car bob", "wait 2", "hit Player Deadzone", "hit Player Deadzone");
		Assert.Equal("YOU LOSE!", Play.Find<Player>().winlossText.text);
		Play.Run("peer leave bob", "wait 0.5");
		Assert.Equal(1, PlayerPrefs.GetInt("losses"));
		Assert.Equal(0, PlayerPrefs.GetInt("wins"));
	}

	[Fact]
	public void Ads_are_not_counted_when_removed()
	{
		Play.Start();
		// removeads is set after boot but before the menu loads, so 40 s of offline reloads never
		// move the ad counter.
		PlayerPrefs.SetInt("removeads", 1);
		Play.Run("wait 2.1", "call MainMenuScript.DisplayOfflineMode", "call MainMenuScript.ChangeModes", "wait 40");
		Assert.Equal(0, AdMobScript2.showAdInt);
		Assert.False(Play.Printed("Ad shown"));
	}

	[Fact]
	public void Trail_keeps_lifeTime_seconds_of_driving_has_the_skin_and_its_collider_is_the_strip_outline()
	{
		string prefs = Play.TempFile();
		// The first boot creates the prefs file, and skin 7 is stored in it before the second boot
		// reads it.
		Play.Start(prefs);
		PlayerPrefs.SetInt("character", 7);
		Play.Start(prefs, "wait 4", "call MainMenuScript.PlayOfflineButtonDown", "wait 0.5");
		OfflinePlayer player = Play.Find<OfflinePlayer>();
		RacecarTrail trail = player.myTrail;
		// After 6 s of driving, the default lifetime of 4 leaves a trail spanning about 4 × 8.5
		// vertically.
		Play.Run("wait 6");
		float span = trail.mesh.vertices.Max(v => v.y) - trail.mesh.vertices.Min(v => v.y);
		Assert.InRange(span, 4 * 8.5f - 0.5f, 4 * 8.5f + 0.5f);
		// The trail's material uses the texture of the skin picked at boot.
		Assert.Same(player.customTrail.mat07.mainTexture, player.playerTrails[0].GetComponent<MeshRenderer>().material.mainTexture);

		// With lifetime 1, the collider outline has one point per mesh vertex and spans about 8.5.
		// Its ends are 0.5 apart, the strip's width, and it reaches the car's height.
		trail.lifeTime = 1;
		Play.Run("wait 0.02");
		Vector2[] path = trail.collider.GetPath(0);
		Assert.Equal(trail.mesh.vertices.Length, path.Length);
		Assert.InRange(path.Max(p => p.y) - path.Min(p => p.y), 8.5f - 0.5f, 8.5f + 0.5f);
		Assert.Equal(0.5f, Mathf.Abs(path[0].x - path[path.Length - 1].x), 3);
		Assert.Equal(player.myRigidBody.position.y, path.Max(p => p.y), 1);

		// With lifetime 0, nothing is kept and the outline is empty.
		trail.lifeTime = 0;
		Play.Run("wait 0.02");
		Assert.Empty(trail.collider.GetPath(0));
	}
}
