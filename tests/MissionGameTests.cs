/*
 * Drives the mission game scene by scene with typed commands and checks what it prints, shows and
 * saves. Each test begins with Launch, which restores the game's statics and writes the prefs
 * file. It then chains Do calls and searches their printed text for scene changes, sounds, panels,
 * labels and pref values. Timing matters: waits are sized so that a delayed scene change has not
 * printed in one Do and has in the next, which pins the delay between the two totals.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The mission game: MainMenu, Settings, WeaponSelection, MissionMenu, LoadingSceen and MainScene.</summary>
public class MissionGameTests : GameTest
{
    /// <summary>
    /// Tap starts a run from the tap-to-play panel, and Resume closes the menu that follows the
    /// mission pop-up, so most runs send both a few seconds apart.
    /// </summary>
    const string Tap = "send GameController TapToPlay", Resume = "send GameController ButtonPressed_ResumeToContinueMission";

    /// <summary>
    /// The settings test shows music on Camera2D's source and sound on Main Camera's.
    /// </summary>
    static float Volume(string camera) => Get(camera).GetComponent<AudioSource>().volume;

    /// <summary>Runs until the player runs into something; returns what was printed.</summary>
    static string RunUntilHit()
    {
        string printed = "";
        // Polls in 0.1 s steps for at most 300 steps, about 30 s of game time, and stops once a
        // printed line holds " Found !", as in "Enemy Found !" or "Hurdles Found !"; the caller
        // checks which one.
        for (int i = 0; i < 300 && !printed.Contains(" Found !"); i++) printed += Do("wait 0.1");
        return printed;
    }

    [Fact]
    public void MainMenuPlaySettingsMoreGamesAndEscape()
    {
        Launch("MainMenu");
        // On a first launch Play goes straight to LoadingSceen and stores
        // isGamePlayingForFirstTime=1.
        Assert.Contains("Scene LoadingSceen", Do("send MainMenu ButtonPressed_Play", "wait 0.1"));
        Assert.Contains("isGamePlayingForFirstTime=1", Do("prefs"));

        Launch("MainMenu", "isGamePlayingForFirstTime=1 SoundValue=1");
        // With the flag already set, the click sound plays and WeaponSelection follows between
        // 0.45 and 0.55 s after the press, so this Do sees no scene change and the next one does.
        string click = Do("send MainMenu ButtonPressed_Play", "wait 0.45");
        Assert.Contains("Sound ButtonPressed at volume 1", click);
        Assert.DoesNotContain("Scene", click);
        Assert.Contains("Scene WeaponSelection", Do("wait 0.1"));

        Launch("MainMenu");
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=Northwind%20Studio&hl=en", Do("send MainMenu ButtonPressed_MoreGames"));
        // Escape on the main menu quits, seen through Host.quit.
        Do("key Escape", "wait 0.1");
        Assert.True(Host.quit);
        Launch("MainMenu");
        Assert.Contains("Scene Settings", Do("send MainMenu ButtonPressed_Settings", "wait 0.1"));
    }

    [Fact]
    public void SettingsSlidersFollowAndAreSavedByTheButtonsOnly()
    {
        Launch("Settings");
        // With no saved values both sliders start at 1.
        Assert.Contains("slider SoundSlider: 1\nslider MusicSlider: 1", Do("show"));
        Do("slider MusicSlider 0.3", "slider SoundSlider 0.6", "wait 0.1");
        Assert.Equal(0.3f, Volume("Camera2D"));
        Assert.Equal(0.6f, Volume("Main Camera"));
        // Sliders change the volumes at once, but leaving with Escape saves nothing, so prefs
        // still hold 1.0 for both.
        Assert.Contains("Scene MainMenu", Do("key Escape", "wait 0.1"));
        Assert.Contains("MusicValue=1.0\nSoundValue=1.0", Do("prefs"));

        Launch("Settings");
        // The back button saves the sliders, and its scene change waits past 0.45 s like the main
        // menu's click.
        Assert.DoesNotContain("Scene", Do("slider MusicSlider 0.3", "send SettingMenu ButtonPressed_BackToMenu", "wait 0.45"));
        Assert.Contains("Scene MainMenu", Do("wait 0.1"));
        Assert.Contains("MusicValue=0.3\nSoundValue=1.0", Do("prefs"));

        Launch("Settings");
        // The weapon-selection button also saves, but switches within 0.02 s with no click delay.
        Assert.Contains("Scene WeaponSelection", Do("slider SoundSlider 0", "send SettingMenu ButtonPressed_WeaponSelection", "wait 0.02"));
        Assert.Contains("SoundValue=0", Do("prefs"));
    }

    [Fact]
    public void WeaponsUnlockByTheStoredCountAndOnlyUnlockedOnesEquip()
    {
        Launch("WeaponSelection");
        // With no stored count both weapons are locked, a click prints the lock with index 0, and
        // no selection is stored.
        Assert.Contains("panel MaceLock\npanel ChainSawLock\nlabel Mace: LOCKED", Do("show"));
        Assert.Contains("Weapon Locked : 0", Do("send WeaponSelection WeaponClicked_Mace"));
        Assert.DoesNotContain("SelectedWeapon", Do("prefs"));

        // A count of 1 unlocks only the Mace at index 0, and the ChainSaw at index 1 stays locked.
        Launch("WeaponSelection", "CurrrentUnlockedWeapon=1");
        Assert.Contains("panel ChainSawLock\nlabel Mace: UNEQUIPED\nlabel ChainSaw: LOCKED", Do("show"));
        Assert.Contains("Weapon Locked : 1", Do("send WeaponSelection WeaponClicked_ChainSaw"));
        Do("send WeaponSelection WeaponClicked_Mace");
        Assert.Contains("label Mace: EQUIPED\nlabel ChainSaw: LOCKED", Do("show"));
        Assert.Contains("SelectedWeapon=0", Do("prefs"));

        Launch("WeaponSelection", "CurrrentUnlockedWeapon=2");
        // With a count of 2 both unlock and the last click wins, so the Mace goes back to
        // UNEQUIPED.
        Do("send WeaponSelection WeaponClicked_Mace", "send WeaponSelection WeaponClicked_ChainSaw");
        Assert.EndsWith("panel ChainSaw\nlabel Mace: UNEQUIPED\nlabel ChainSaw: EQUIPED", Do("show"));
        Assert.Contains("SelectedWeapon=1", Do("prefs"));
        Assert.Contains("Scene Settings", Do("key Escape", "wait 0.1"));
    }

    [Fact]
    public void WeaponSelectionAndMissionMenuLeadToTheLoadingScreen()
    {
        Launch("WeaponSelection");
        Assert.Contains("Scene LoadingSceen", Do("send WeaponSelection Buttonpressed_Play", "wait 0.1"));
        Launch("WeaponSelection", "SoundValue=1");
        // Missions opens MissionMenu within 0.6 s, and its main-scene button has the same
        // click-then-delay pattern as the main menu.
        Assert.Contains("Scene MissionMenu", Do("send WeaponSelection Buttonpressed_Missions", "wait 0.6"));
        string click = Do("send MissionMenu MainSceneButtonPressed", "wait 0.45");
        Assert.Contains("Sound ButtonPressed at volume 1", click);
        Assert.DoesNotContain("Scene", click);
        Assert.Contains("Scene LoadingSceen", Do("wait 0.1"));
    }

    [Fact]
    public void TheLoadingScreenTypesItsTextAndOpensMainSceneAfterTwoSeconds()
    {
        Launch("LoadingSceen");
        // After 1 s only the start of the loading text has been typed.
        Assert.Contains("label Loading: Plea", Do("wait 1", "show"));
        Assert.DoesNotContain("Scene", Do("wait 0.95"));
        // MainScene opens between 1.95 and 2.05 s after launch.
        Assert.Contains("Scene MainScene", Do("wait 0.1"));
    }

    [Fact]
    public void TapPopUpResumeDistancePauseRestartAndHome()
    {
        Launch("MainScene");
        Assert.Contains("panel TapToPlay", Do("show"));
        Assert.Contains("panel PopUps\npanel LoadingScreen\nlabel PopUpMission: Mission 1 Tasks \nlabel PopUpTask: Run 500 meters in one run", Do(Tap, "wait 1", "show"));
        // The resume menu replaces the pop-up about 3.3 s after the tap.
        Assert.Contains("panel ResumeMenuAfterPopUp", Do("wait 2.3", "show"));
        // One second of running after resume covers 10.
        Assert.Contains("label DistanceCovered: 10", Do(Resume, "wait 1", "show"));
        string paused = Do("send GameController ButtonPressed_PauseButton", "wait 1", "show");
        Assert.Contains("panel PauseMenu\npanel LoadingScreen\nlabel CurrentMission: Mission 1 Tasks \nlabel CurrentMissionTask: Run 500 meters in one run", paused);
        // 1 s paused adds nothing
        Assert.Contains("label DistanceCovered: 16", Do("send GameController ButtonPressed_Resume", "wait 0.5", "show"));
        // Escape during a run opens the pause menu.
        Assert.Contains("panel PauseMenu", Do("key Escape", "wait 0.1", "show"));
        Assert.Contains("Scene MainMenu", Do("send GameController ButtonPressed_Home", "wait 0.1"));

        Launch("MainScene");
        // Restart goes back through LoadingSceen.
        Assert.Contains("Scene LoadingSceen", Do(Tap, "send GameController ButtonPressed_PauseButton", "send GameController ButtonPressed_Restart", "wait 0.1"));

        // saved progress and settings stay: the saved mission and task, the chainsaw from mission 4, the music
        Launch("MainScene", "CurrentMissionNumber=4 currentMissionTaskNo=2 MusicValue=0.5");
        // The pop-up shows the saved mission 4, task 2.
        Assert.Contains("label PopUpMission: Mission 4 Tasks \nlabel PopUpTask: Kill 300 Zombies in a total", Do(Tap, "wait 1", "show"));
        Assert.True(Get("ChainSaw").activeSelf);
        Do("wait 2.3", Resume);
        // The saved music value lands on Main Camera's source here, not on Camera2D as in
        // Settings.
        Assert.Equal(0.5f, Volume("Main Camera"));
    }

    [Fact]
    public void TasksMoveToTheNextAndTaskFourToTheNextMissionWhereAJumpResetsTheDistance()
    {
        Launch("MainScene");
        // steer between the lanes, then run fast
        Do(Tap, "axis Horizontal 1", "wait 2.45", "axis Horizontal 0", "wait 1");
        // A speed of 200 finishes the 500 m task within half a second; the pop-up moves to task 2,
        // which is saved.
        Assert.Contains("label PopUpTask: Run 1500 meters in one run", Do(Resume, "send Player SetPlayerSpeedFromGameController 200", "wait 0.5", "show"));
        Assert.Contains("currentMissionTaskNo=2", Do("prefs"));
        // Each pass waits for the next pop-up, clears it and finishes tasks 2, 3 and 4 the same
        // way.
        for (int task = 2; task <= 4; task++) Do("wait 6", Resume, "send Player SetPlayerSpeedFromGameController 200", "wait 0.5");
        Assert.Contains("label PopUpMission: Mission 2 Tasks \nlabel PopUpTask: Run 2000 meters without jumping", Do("wait 2.5", "show"));
        // After task 4 the saved prefs are exactly these two keys: mission 2, task 1.
        Assert.Equal("CurrentMissionNumber=2\ncurrentMissionTaskNo=1", Do("prefs"));

        Do("wait 3.5", Resume, "wait 1");
        // In the no-jumping task a jump sets the distance to 0 and lifts the player above 3.5.
        Assert.Contains("label DistanceCovered: 0", Do("gui Jump", "wait 0.5", "show"));
        Assert.True(Position("Player").y > 3.5f);
        Assert.Contains("label DistanceCovered: 0", Do("wait 1.4", "show"));
        // still up until the reset, not sinking
        Assert.True(Position("Player").y > 3.5f);
        // Counting resumes between 1.9 and 2.1 s after the jump, with the player back at 2.85.
        Assert.DoesNotContain("label DistanceCovered: 0", Do("wait 0.2", "show"));
        Assert.Equal(2.85f, Position("Player").y, 2);
    }

    [Fact]
    public void SpeedRisesToSevenAndThePlayerSteers()
    {
        Launch("MainScene");
        Do(Tap, "axis Horizontal 1", "wait 2.45", "axis Horizontal 0", "wait 1", Resume);
        // Holding Horizontal at 1 for 2.45 s leaves the player between x 1.7 and 1.8.
        Assert.InRange(Position("Player").x, 1.7f, 1.8f);
        // the first task (500 m) done fast, the speed rises from 1 again in the second (1500 m)
        Do("send Player SetPlayerSpeedFromGameController 200", "wait 6", Resume, "wait 14");
        // PlayerMovement.playerInitialSpeed is static; after 14 s in the second task it is 6.5 to
        // 7, and 2 s later 7 to 7.4.
        Assert.InRange(PlayerMovement.playerInitialSpeed, 6.5f, 7f);
        Do("wait 2");
        Assert.InRange(PlayerMovement.playerInitialSpeed, 7f, 7.4f);
        // A tilt of -1 on x for 1 s moves the player left to between 0.45 and 0.65, as the axis
        // does.
        Do("tilt -1 0 0", "wait 1");
        Assert.InRange(Position("Player").x, 0.45f, 0.65f);
    }

    [Fact]
    public void AnEnemyEndsTheRunAndTheSpawnersStop()
    {
        Launch("MainScene");
        // each of the three spawners puts one enemy or hurdle ahead a second after the tap
        Do(Tap, "wait 1.05");
        // Spawned copies are counted by the "(Clone)" suffix that Unity gives instantiated
        // objects.
        Assert.Equal(3, Host.Objects.Count(g => g.name.EndsWith("(Clone)")));
        Do("wait 2.25", Resume);
        string hit = RunUntilHit();
        Assert.Contains("Enemy Found !", hit);
        Assert.Contains("Sound ZombieEating", hit);
        Assert.Contains("panel BloodSplater", Do("wait 0.1", "show"));
        // the follow camera puts it at the player's eyes (3.65) each frame, the death camera 10% of the way down
        Assert.Equal(3.215f, Position("Main Camera").y, 0.001f);
        // A negative z rotation shows the death camera has tilted.
        Assert.True(Get("Main Camera").transform.rotation.z < -0.01f);
        Assert.DoesNotContain("GameOverMenu", Do("wait 1.6", "show"));
        // The game-over menu appears between 1.7 and 1.9 s after the poll that saw the hit.
        Assert.Contains("panel GameOverMenu", Do("wait 0.2", "show"));
        Assert.DoesNotContain(Host.Objects, g => g.name.EndsWith("(Clone)"));
        Assert.False(Get("Player").activeSelf);
        Do("wait 5");
        Assert.DoesNotContain(Host.Objects, g => g.name.EndsWith("(Clone)"));
        // All copies are gone, the player is inactive, nothing spawns over the next 5 s and the
        // speed is 0.
        Assert.Equal(0, PlayerMovement.playerInitialSpeed);
        Assert.Contains("Scene LoadingSceen", Do("send GameController ButtonPressed_GameOver_Retry", "wait 0.1"));
        // the next run spawns again
        Do("wait 2", Tap, "wait 3.3", Resume, "wait 1");
        Assert.Contains(Host.Objects, g => g.name.StartsWith("Enemy") && g.name.EndsWith("(Clone)"));
    }

    [Fact]
    public void AHurdleEndsTheRunToo()
    {
        // With seed 6 the first obstacle met is a hurdle.
        Launch("MainScene", seed: 6);
        Do(Tap, "wait 3.3", Resume);
        Assert.Contains("Hurdles Found !", RunUntilHit());
        // Home from the game-over menu leads to MainMenu.
        Assert.Contains("Scene MainMenu", Do("wait 2", "send GameController ButtonPressed_GameOver_Home", "wait 0.1"));
    }

    [Fact]
    public void TilesAreRecycledTheCameraFollowsAndTheOverlayGoes()
    {
        Launch("MainScene");
        Do(Tap, "wait 3.3", Resume, "wait 2");
        // The tiles are 25 apart; a second later Tile1, now behind, jumps to 77.5, 25 past Tile3.
        Assert.Equal(new[] { 2.5f, 27.5f, 52.5f }, new[] { "Tile1", "Tile2", "Tile3" }.Select(t => Position(t).z));
        Do("wait 1");
        Assert.Equal(new[] { 77.5f, 27.5f, 52.5f }, new[] { "Tile1", "Tile2", "Tile3" }.Select(t => Position(t).z));
        Vector3 player = Position("Player"), camera = Position("Main Camera");
        // the camera moves before the player in a frame, so it is a frame behind
        Assert.InRange(player.z - camera.z, 0, 0.1f);
        // The camera sits 0.8 above the player.
        Assert.Equal(player.y + 0.8f, camera.y, 2);
        // The LoadingScreen overlay removes itself within 0.1 s of this message.
        Do("send LoadingScreen DestroyThisGameGameObject", "wait 0.1");
        Assert.Equal(0, Count("LoadingScreen"));
    }
}
