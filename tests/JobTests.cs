/*
 * Runs one end-to-end scenario per job through the Play helper. Each test boots the game at scene
 * 0 and feeds it typed commands such as wait, call, hit, peer, swipe, show and add. It then checks
 * the engine's live objects, its printed log, PlayerPrefs and the scripts' static fields.
 * Play.Start clears every writable static field of the game assembly before booting, and the
 * assembly turns off parallel test runs, so tests do not leak state into each other. Tests that
 * pass a temp prefs file boot twice on that file to check what survives a restart.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

/// <summary>One test a job, run through the start's layouts and commands.</summary>
public class JobTests
{
	[Fact]
	public void Boot_writes_first_run_preferences_signs_in_once_and_loads_the_menu()
	{
		Play.Start();
		InitGame init = Play.Find<InitGame>();
		// The intro animation is played exactly once while the boot scene is up.
		Assert.Equal(1, init.BelroVoAnim.playCount);
		Assert.Equal(0, Engine.scene);
		// 2.1 s after boot, the boot scene has handed over to scene 1, the menu.
		Play.Run("wait 2.1");
		Assert.Equal(1, Engine.scene);
		// On a first run these eight keys read 1 and particles stays 0, so a new install starts on
		// low detail with sound and music on.
		foreach (string key in new[] { "onlinemode", "Swipe", "PCControl01", "music", "sfx", "NewLoad", "FirstLoad", "SecondLoad" })
			Assert.Equal(1, PlayerPrefs.GetInt(key));
		Assert.Equal(0, PlayerPrefs.GetInt("particles"));
		// The games-service sign-in is printed once per boot, not once per scene load.
		Assert.Equal(1, Play.Count("Games service: signed in"));
		// The music object is found by tag; it plays unmuted because the first-run music
		// preference is 1.
		AudioSource music = GameObject.FindGameObjectWithTag("Music").GetComponent<AudioSource>();
		Assert.True(music.isPlaying && !music.mute);
	}

	[Fact]
	public void Player_name_is_cut_to_15_kept_for_the_next_start_and_a_bad_one_is_refused()
	{
		string prefs = Play.TempFile();
		// A 20-character name keeps only its first 15 characters.
		Play.Start(prefs, "wait 4", "call UIController.SetPlayerName Roadrunner1234567890");
		// Start resets all static state, so only the shared prefs file can carry the name into
		// this second boot.
		Play.Start(prefs, "wait 4");
		Assert.Equal("Roadrunner12345", Play.Text("DisplayName"));

		// A name that the bad-word filter rejects is refused when Play is pressed, and the game
		// does not leave the menu.
		Play.Run("call UIController.SetPlayerName BadAss", "call MainMenuScript.PlayButtonDown", "wait 1");
		// The refusal is shown in the menu's own text field, coloured red.
		Assert.Equal("Name unacceptable - try again", Play.Text("UIController.txt"));
		Assert.Equal(Color.red, Play.Object("UIController.txt").GetComponent<UnityEngine.UI.Text>().color);
		// The refused name is never saved, so the stored name is still the earlier one.
		Assert.Equal("Roadrunner12345", PlayerPrefs.GetString("Player Name"));
		Assert.Equal(1, Engine.scene);
	}

	[Fact]
	public void Modes_change_their_texts_and_reconnect_with_their_version()
	{
		Play.Start(null, "wait 2.1");
		MainMenuScript menu = Play.Find<MainMenuScript>();
		// The online play button stays disabled until the menu has connected, which happens within
		// 3 more seconds.
		Assert.False(menu.onlineButton.interactable);
		Play.Run("wait 3");
		Assert.True(menu.onlineButton.interactable);
		// ChangeModes moves from online to 1V1; the share text switches from the high score to the
		// win/loss record.
		Play.Run("call MainMenuScript.ChangeModes");
		Assert.Equal("1V1\nMode", menu.modeText.text);
		Assert.Equal("Win: 0    Loss: 0", menu.shareTxt.text);
		// Changing mode drops the connection first; about a second later it reconnects with a game
		// version that carries the mode's suffix.
		Assert.False(PhotonNetwork.connected);
		Play.Run("wait 1.1");
		Assert.True(Play.Printed("Photon: connected (v1.96.0 1v1)"));
		Play.Run("call MainMenuScript.ChangeModes", "wait 1.1");
		Assert.Equal("ONLINE\nMode", menu.modeText.text);
		Assert.Equal("Highscore: 0", menu.shareTxt.text);
		Assert.True(menu.OnlineModeGO.activeSelf && menu.OnlinePlayButtonGO.activeSelf);
		Assert.False(menu.OneVSOneModeGO.activeSelf || menu.OneVsOneModePlayButtonGO.activeSelf);
		// There are two online connections: one from boot and one after switching back from 1V1.
		Assert.Equal(2, Play.Count("Photon: connected (v1.96.0 Online)"));

		// After DisplayOfflineMode, the next ChangeModes lands on offline mode, which has an empty
		// share text. Within 9 s the menu scene is loaded a second time.
		Play.Run("call MainMenuScript.DisplayOfflineMode", "call MainMenuScript.ChangeModes", "wait 9");
		Assert.Equal("OFFLINE\nMode", menu.modeText.text);
		Assert.Equal("", menu.shareTxt.text);
		Assert.Equal(2, Play.Count("Scene 1 loaded"));
	}

	[Fact]
	public void Settings_toggle_their_preference_and_sprite_and_the_music()
	{
		// Each settings button flips its first-run value: particles 0 to 1, sfx 1 to 0 and music 1
		// to 0, and swaps its sprite.
		Play.Menu("call MainMenuScript.HighDetailButton", "call MainMenuScript.SFXButton", "call MainMenuScript.MUSICButton");
		MainMenuScript menu = Play.Find<MainMenuScript>();
		Assert.Equal(1, PlayerPrefs.GetInt("particles"));
		Assert.Same(menu.highDetailOn, menu.highDetailImage.sprite);
		Assert.Equal(0, PlayerPrefs.GetInt("sfx"));
		Assert.Same(menu.audioOff, menu.audioImage.sprite);
		Assert.Equal(0, PlayerPrefs.GetInt("music"));
		AudioSource music = GameObject.FindGameObjectWithTag("Music").GetComponent<AudioSource>();
		// Music counts as off when it is either stopped or muted.
		Assert.False(music.isPlaying && !music.mute);
		// A second press turns the music back on and restores the "on" sprite.
		Play.Run("call MainMenuScript.MUSICButton");
		Assert.True(music.isPlaying && !music.mute);
		Assert.Same(menu.musicOn, menu.musicImage.sprite);
	}

	[Fact]
	public void Character_select_wraps_locks_saves_and_reopens_on_the_saved_skin()
	{
		string prefs = Play.TempFile();
		// Pressing Left from skin 0 wraps to the last skin, 59.
		Play.Start(prefs, "wait 4", "call MainMenuScript.CharacterSelectButton", "wait 0.6", "call CharacterSelectScript.LeftButton");
		Assert.Equal(59, CharacterSelectScript.skinNumber);
		Assert.Equal("(YouTuber) PozzitifonShow", Play.Text("Hint"));
		// Two Rights go 59 to 0 to 1. Skin 1 is locked, so Back refuses with NOT UNLOCKED and the
		// select screen stays open.
		Play.Run("call CharacterSelectScript.RightButton", "call CharacterSelectScript.RightButton", "call MainMenuScript.CharacterSelectBackButton");
		Assert.Equal("Subscribe on YouTube", Play.Text("Hint"));
		Assert.Equal("NOT UNLOCKED!", Play.Text("MainMenu.txt"));
		Assert.True(Play.Object("CharacterSelect") != null);

		// Six more Rights go from 1 to 7, a skin that can be played.
		for (int i = 0; i < 6; i++) Play.Run("call CharacterSelectScript.RightButton");
		// SetLeftRight stores tap controls (LeftRight 1, Swipe 0) and clears every control
		// highlight.
		Play.Run("call MainMenuScript.SetLeftRight");
		Assert.All(Play.Find<HighlightControls>().highlights, h => Assert.False(h.activeSelf));
		// With a playable skin, Back closes the screen after its 0.6 s transition and saves the
		// skin number.
		Play.Run("call MainMenuScript.CharacterSelectBackButton", "wait 0.6");
		Assert.Null(Play.Object("CharacterSelect"));
		Assert.Equal(7, PlayerPrefs.GetInt("character"));
		Assert.Equal(1, PlayerPrefs.GetInt("LeftRight"));
		Assert.Equal(0, PlayerPrefs.GetInt("Swipe"));

		// A restart on the same prefs file reopens the select screen on the saved skin, already
		// playable.
		Play.Start(prefs, "wait 4", "call MainMenuScript.CharacterSelectButton", "wait 0.6");
		Assert.Equal(7, CharacterSelectScript.skinNumber);
		Assert.StartsWith("(YouTuber)", Play.Text("Hint"));
		Assert.True(CharacterSelectScript.canPlay);
	}

	[Fact]
	public void Share_buttons_open_their_address_and_unlock_a_skin_with_a_pop_up()
	{
		// 0.3 s after the rate button opens the store page, Unlock1 is saved and an unlock pop-up
		// is instantiated.
		Play.Menu("call MainMenuScript.RateButton", "wait 0.3");
		Assert.True(Play.Printed("Open URL: https://play.google.com/store/apps/details?id=com.belrovo.racecario"));
		Assert.Equal(1, PlayerPrefs.GetInt("Unlock1"));
		Assert.NotNull(Play.Object("Unlocks/Unlock1(Clone)"));
		// While the pop-up is up, character select does not open; 2.5 s later the pop-up is gone
		// and the screen opens.
		Play.Run("call MainMenuScript.CharacterSelectButton", "wait 0.6");
		Assert.Null(Play.Object("CharacterSelect"));
		Play.Run("wait 2.5", "call MainMenuScript.CharacterSelectButton", "wait 0.6");
		Assert.Null(Play.Object("Unlocks/Unlock1(Clone)"));
		Assert.NotNull(Play.Object("CharacterSelect"));

		// The high score is written straight into PlayerPrefs; the share link carries it with
		// spaces encoded as plus signs.
		PlayerPrefs.SetInt("HighScore", 42);
		Play.Run("call MainMenuScript.twitterButton", "call MainMenuScript.PostHighscore", "wait 0.3");
		Assert.Contains(Engine.Printed, l => l.StartsWith("Open URL: http://twitter.com/intent/tweet?text=") && l.Contains("My+Highscore+is+42!"));
		Assert.True(Play.Printed("Leaderboard YOUR_LEADERBOARD_ID shown: best 42"));
		// The share and high-score buttons set Unlock3 and Unlock4.
		Assert.Equal(1, PlayerPrefs.GetInt("Unlock3"));
		Assert.Equal(1, PlayerPrefs.GetInt("Unlock4"));
	}

	[Fact]
	public void Credits_replace_the_menu_and_back()
	{
		// Credits and the main canvas replace each other, each swap taking 0.6 s.
		Play.Menu("call MainMenuScript.CreditsButton", "wait 0.6");
		Assert.NotNull(Play.Object("Credits"));
		Assert.Null(Play.Object("MainCanvas"));
		Play.Run("call MainMenuScript.CreditsBackButton", "wait 0.6");
		Assert.Null(Play.Object("Credits"));
		Assert.NotNull(Play.Object("MainCanvas"));
	}

	[Fact]
	public void Menu_music_follows_the_preference_and_the_buttons_switch_it()
	{
		Play.Start();
		// The preference is set after boot but before the menu loads, so the menu reads it and
		// starts on song index 1.
		PlayerPrefs.SetInt("changemusic", 1);
		Play.Run("wait 2.1");
		ChangeMusic music = Play.Find<ChangeMusic>();
		Assert.Equal("TheFatRat - Unity", Play.Text("ChangeMusic.txt"));
		Assert.Same(music.song02, music.audioSource.clip);
		// Left goes from index 1 to 0 and Right returns to 1; each press swaps both the clip and
		// its caption.
		Play.Run("call ChangeMusic.LeftButton");
		Assert.Equal(0, ChangeMusic.songInt);
		Assert.Same(music.song01, music.audioSource.clip);
		Assert.Equal("Nameless Warning - Palette Swap", Play.Text("ChangeMusic.txt"));
		Play.Run("call ChangeMusic.RightButton");
		Assert.Equal(1, ChangeMusic.songInt);
		Assert.Same(music.song02, music.audioSource.clip);
		Assert.Equal("TheFatRat - Unity", Play.Text("ChangeMusic.txt"));
		Assert.True(music.audioSource.isPlaying);
	}

	[Fact]
	public void Offline_run_moves_turns_scores_and_ends_on_a_trail()
	{
		// Offline play loads scene 3 within a second.
		Play.Menu("call MainMenuScript.PlayOfflineButtonDown", "wait 1");
		Assert.Equal(3, Engine.scene);
		OfflinePlayer player = Play.Find<OfflinePlayer>();
		// Under the first-run control preferences, the left tap button is hidden.
		Assert.False(player.leftButtonGO.activeSelf);
		// The car starts heading up, moving 0.17 per physics tick.
		Assert.Equal(new Vector2(0, 0.17f), Play.Step(player.myRigidBody));
		// The first tick after the tap is not checked; the second is expected to be a full step to
		// the left.
		Play.Run("call OfflinePlayer.OnPointerDownLeft");
		Play.Step(player.myRigidBody);
		Assert.Equal(new Vector2(-0.17f, 0), Play.Step(player.myRigidBody));

		// After 25 s of driving, hitting a grid square scores 1, and 9 live grid squares still
		// have their collider enabled.
		Play.Run("wait 25", "hit OfflinePlayer WhiteGrid");
		Assert.Equal("1", Play.Text("Score"));
		Assert.Equal(9, Engine.Live().Count(g => g.tag == "WhiteGrid" && g.GetComponent<Collider2D>().enabled));
		// Hitting a trail ends the run: the game is still in scene 3 at 1.9 s and back in the menu
		// by 2.1 s.
		Play.Run("hit OfflinePlayer Trail", "wait 1.9");
		Assert.Equal(3, Engine.scene);
		Play.Run("wait 0.2");
		Assert.Equal(1, Engine.scene);
	}

	[Fact]
	public void Show_prints_where_bodies_are_what_is_drawn_and_what_plays()
	{
		// Music is turned off first, then show is run once in the menu and twice in the offline
		// run, 1 s apart.
		Play.Menu("call MainMenuScript.MUSICButton", "show", "call MainMenuScript.PlayOfflineButtonDown", "wait 1", "show", "wait 1", "show");
		Assert.True(Play.Printed("  MainMenu.musicImage: sprite MainMenu.musicOff"));
		Assert.DoesNotContain(Engine.Printed, l => l.Contains(" plays "));
		// The menu show prints no car line, so the two car lines come from the run and differ
		// because the car moved in between.
		string[] car = Engine.Printed.Where(l => l.StartsWith("  Car at ")).ToArray();
		Assert.Equal(2, car.Length);
		Assert.NotEqual(car[0], car[1]);
		Assert.Contains(Engine.Printed, l => l.StartsWith("  BotTrail2: trail of "));
	}

	[Fact]
	public void Offline_bots_die_come_back_to_their_start_and_are_respawned_by_their_flag()
	{
		// At 2 s into the run, a bot that touches the dead zone is marked dead.
		Play.Menu("call MainMenuScript.PlayOfflineButtonDown", "wait 2", "hit PlayerAIWanderer Deadzone");
		PlayerAIWanderer bot = Play.Find<PlayerAIWanderer>();
		Assert.True(bot.isDead);
		Play.Run("wait 3.01");
		// 3.01 s after dying, the bot is within 0.2 of its start at (-50, 0) and its trail mesh
		// has been cleared; one second later it is alive again.
		Assert.True((bot.myRigidBody.position - new Vector2(-50, 0)).magnitude < 0.2f);
		Assert.Empty(bot.myTrail.mesh.vertices);
		Play.Run("wait 1");
		Assert.False(bot.isDead);

		// Setting the static dead flag by hand is enough: within 1 s a new bot and trail are
		// spawned and the flag is cleared.
		BotManager.bot5Dead = true;
		Play.Run("wait 1");
		Assert.NotNull(Play.Object("OfflineBotTrail5(Clone)"));
		Assert.NotNull(Play.Object("bot5(Clone)"));
		Assert.False(BotManager.bot5Dead);
	}

	[Fact]
	public void Online_run_creates_a_room_scores_pickups_and_dies_crediting_the_trail_owner()
	{
		Play.Menu("call UIController.SetPlayerName Ann", "call MainMenuScript.PlayButtonDown", "wait 1");
		Assert.Equal(2, Engine.scene);
		// An online game creates a room for up to 15 players.
		Assert.Equal("Racecarioplayer1", PhotonNetwork.room.name);
		Assert.Equal(15, PhotonNetwork.room.maxPlayers);
		// A peer joins, spawns its car and sends its name tag by RPC; after 25 s a grid hit scores
		// 1 both on screen and in the Photon player score.
		Play.Run("peer join bob", "peer car bob", "peer rpc bob playerNameTag bob", "wait 25", "hit Player WhiteGrid");
		Assert.Equal("bob", Play.Object("bob/PlayerCar").GetComponent<Player>().nameText.text);
		Assert.Equal("1", Play.Text("ScoreText"));
		Assert.Equal(1, PhotonNetwork.player.GetScore());

		// Dying on a peer's trail sends giveScore to that peer's actor (#2) through view 1001 and
		// saves the run's score as the high score.
		Play.Run("hit Player bob/Trail");
		Assert.True(Play.Printed("Photon: RPC giveScore of view 1001 sent to #2 'bob'"));
		Assert.Equal(1, PlayerPrefs.GetInt("HighScore"));
		// 2.1 s after dying, the game is back in the menu and out of the room.
		Play.Run("wait 2.1");
		Assert.Equal(1, Engine.scene);
		Assert.False(PhotonNetwork.inRoom);
	}

	[Fact]
	public void One_against_one_counts_down_and_is_won_when_the_opponent_leaves()
	{
		Play.Menu("call MainMenuScript.ChangeModes", "wait 1.1", "call MainMenuScript.Play1V1ButtonDown", "wait 1");
		Assert.Equal(4, Engine.scene);
		Assert.Equal("Racecario1v1player1", PhotonNetwork.room.name);
		// A 1v1 room holds 2 players.
		Assert.Equal(2, PhotonNetwork.room.maxPlayers);
		Play.Run("peer join bob", "wait 0.2");
		// The countdown shows 3 about 0.2 s after the opponent joins and GO! at about 2.5 s. At
		// about 3.1 s, scene 5 loads and the room is hidden.
		Assert.Equal("3", Play.Text("WaitingRoom"));
		Play.Run("wait 2.3");
		Assert.Equal("GO!", Play.Text("WaitingRoom"));
		Play.Run("wait 0.6");
		Assert.Equal(5, Engine.scene);
		Assert.False(PhotonNetwork.room.visible);
		Assert.NotNull(Play.Find<Player>());

		// When the opponent leaves mid-match, the local player wins, the wins preference goes up
		// to 1, and 3.1 s later the menu loads.
		Play.Run("peer car bob", "wait 1", "peer leave bob", "wait 0.1");
		Assert.Equal("YOU WIN!", Play.Find<Player>().winlossText.text);
		Assert.Equal(1, PlayerPrefs.GetInt("wins"));
		Play.Run("wait 3.1");
		Assert.Equal(1, Engine.scene);

		// Back in the waiting room, the waiting text gains one dot within 0.5 s.
		Play.Run("wait 1.1", "call MainMenuScript.Play1V1ButtonDown", "wait 1");
		string dots = Play.Text("WaitingText");
		Play.Run("wait 0.5");
		Assert.Equal(dots + ".", Play.Text("WaitingText"));
	}

	[Fact]
	public void Ads_show_on_every_fourth_menu_load()
	{
		// In offline mode the menu keeps reloading; after 18 s the load counter is at 3 and no ad
		// has been shown.
		Play.Menu("call MainMenuScript.DisplayOfflineMode", "call MainMenuScript.ChangeModes", "wait 18");
		Assert.Equal(3, AdMobScript2.showAdInt);
		Assert.False(Play.Printed("Ad shown"));
		// The next load shows exactly one ad and leaves the counter at 1.
		Play.Run("wait 9");
		Assert.Equal(1, Play.Count("Ad shown"));
		Assert.Equal(1, AdMobScript2.showAdInt);
	}

	[Fact]
	public void Ownership_requests_pass_the_view_and_the_master_places_six_boxes()
	{
		// With the ownership script added, a peer's request takes over the local car's view, which
		// then is no longer ours.
		Play.Menu("call MainMenuScript.PlayButtonDown", "wait 1", "peer join bob", "add OwnershipRequestScript", "peer own bob");
		PhotonView car = Play.Find<NetworkPlayer>().photonView;
		Assert.Equal("bob", car.owner.name);
		Assert.False(car.isMine);

		// Menu boots afresh into a 1v1 room as master; the demo script then places six boxes owned
		// by the scene, one of them at (-4.5, 5.5).
		Play.Menu("call MainMenuScript.ChangeModes", "wait 1.1", "call MainMenuScript.Play1V1ButtonDown", "wait 1",
			"add Demo2DJumpAndRun", "call OnevsOneWaitingRoom.RefreshJoinRoom", "wait 0.5");
		GameObject[] boxes = Engine.Live().Where(g => g.name == "Physics Box(Clone)").ToArray();
		Assert.Equal(6, boxes.Length);
		Assert.All(boxes, b => Assert.True(b.GetComponent<PhotonView>().isSceneView));
		Assert.Contains(boxes, b => b.transform.position.x == -4.5f && b.transform.position.y == 5.5f);
	}

	[Fact]
	public void Scene_helpers_type_text_cycle_dots_follow_and_show_hints()
	{
		// 2.05 s after boot, the typewriter has shown its first letter.
		Play.Start(null, "wait 2.05");
		Assert.Equal("C", Play.Text("TypeWriter"));
		// After ChangeNames, the new letters are expected to follow right after the finished first
		// phrase.
		Play.Run("wait 1.3", "call UITextTypeWriter.ChangeNames", "wait 0.25");
		Assert.Equal("Choose a nameCho", Play.Text("TypeWriter"));

		// The 1v1 waiting room keeps the menu camera.
		Play.Run("wait 1", "call MainMenuScript.ChangeModes", "wait 1.1", "call MainMenuScript.Play1V1ButtonDown", "wait 1");
		Assert.NotNull(GameObject.FindGameObjectWithTag("MainMenuCamera"));
		string dots = Play.Text("WaitingText");
		Play.Run("wait 0.5");
		Assert.Equal(dots + ".", Play.Text("WaitingText"));

		// With particles on, the online run drops the menu camera, allows portrait rotation and
		// shows the particles object.
		PlayerPrefs.SetInt("particles", 1);
		Play.Run("call OnevsOneWaitingRoom.MainMenu", "wait 1.1", "call MainMenuScript.ChangeModes", "wait 1.1", "call MainMenuScript.PlayButtonDown", "wait 1");
		Assert.Null(GameObject.FindGameObjectWithTag("MainMenuCamera"));
		Assert.True(Screen.autorotateToPortrait);
		Assert.True(Play.Object("Particles").activeSelf);
		GameObject swipeHint = Play.Object("DisappearAfter3Seconds.swipe");
		Assert.NotNull(swipeHint);
		Assert.Equal(1, Play.Find<playFadeAnim>().leaderboardFadeAnim.playCount);
		// The swipe hint hides itself 2 s into the run, and the minimap camera is active.
		Play.Run("wait 2");
		Assert.False(swipeHint.activeSelf);
		Assert.True(Play.Object("MinimapCamera").activeSelf);

		// A peer's car moved to (5, 5) carries its name canvas exactly on its body.
		Play.Run("peer join bob", "peer car bob", "peer move bob 5 5", "wait 1");
		Player bob = Play.Object("bob/PlayerCar").GetComponent<Player>();
		Assert.Equal(bob.myRigidBody.position, (Vector2)bob.nameCanvas.transform.position);
		Assert.True((bob.myRigidBody.position - new Vector2(5, 5)).magnitude < 1);
		// The canvas is tilted by hand, and one tick later its rotation is expected back at 0.
		bob.nameCanvas.transform.rotation = Quaternion.Euler(0, 0, 90);
		Engine.Step();
		Assert.Equal(0f, bob.nameCanvas.transform.rotation.eulerAngles.z);
	}
}
