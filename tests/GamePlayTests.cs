/*
 * Drives the GamePlay scene through the GameTest helpers: each test launches the scene, sometimes
 * with a random seed or saved preferences, then feeds command strings to Do and asserts on the
 * text it returns, on Host.Log and Host.quit, and on object positions, counts and components.
 * Commands such as send, wait, axis, tilt and tap steer or advance the scene between assertions,
 * so the order of the strings passed to Do is the order of events. Tests that assert an exact
 * zombie position or a fixed run distance pass seed 5.
 */
using UnityEngine;
using Xunit;

/// <summary>The GamePlay scene under GamePlayController.</summary>
public class GamePlayTests : GameTest
{
    /// <summary>
    /// Play opens the TapToPlay panel from the main menu and TapToPlay starts the run, so most
    /// tests send both in that order.
    /// </summary>
    const string Play = "send GamePlayController BtnPressed_MainMenu_Play", TapToPlay = "send GamePlayController BtnPressed_GamePlay_TapToPlay";

    [Fact]
    public void LaunchShowsOnlyTheMainMenuAndTheBannerAfterTwoSeconds()
    {
        Launch("GamePlay");
        // Right after launch the show output must be exactly the MainMenu panel line, with no
        // other panel or label.
        Assert.Equal("panel MainMenu", Do("show"));
        Assert.Contains("Analytics screen: Main Menu", string.Join("\n", Host.Log));
        // The banner's two-second delay is bracketed: absent after 1.9 s, present once 2.1 s have
        // passed.
        Assert.DoesNotContain("Banner shown", Do("wait 1.9"));
        Assert.Contains("Banner shown", Do("wait 0.2"));
    }

    [Fact]
    public void MainMenuExitMenuAndSettingsButtons()
    {
        Launch("GamePlay");
        Assert.Contains("panel Settings", Do("send GamePlayController BtnPressed_MainMenu_Settings", "show"));
        string cancel = Do("send GamePlayController BtnPressed_SettingsMenu_Cancel", "show");
        // Cancelling settings shows an interstitial first, so the panel line is checked with
        // EndsWith rather than Equal.
        Assert.Contains("Heyzap interstitial shown", cancel);
        Assert.EndsWith("panel MainMenu", cancel);
        // The whole store link is percent-encoded into the body, so its colon, slashes, question
        // mark and equals sign appear as %3A, %2F, %3F and %3D.
        Assert.Contains("OpenURL mailto:?subject=Play%20this%20zombie%20runner&body=https%3A%2F%2Fplay.google.com%2Fstore%2Fapps%2Fdetails%3Fid%3Dcom.example.runner",
            Do("send GamePlayController BtnPressed_MainMenu_Share"));
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.runner", Do("send GamePlayController BtnPressed_MainMenu_RateUs"));
        // The main menu spells the space in the developer name as %20, while the exit menu below
        // uses a plus sign; both spellings are pinned.
        Assert.Contains("developer?id=Example%20Studio", Do("send GamePlayController BtnPressed_MainMenu_MoreGames"));
        Assert.EndsWith("panel ExitMenu", Do("send GamePlayController BtnPressed_MainMenu_Exit", "show"));
        Assert.Contains("developer?id=Example+Studio", Do("send GamePlayController Btn_pressed_ExitMenu_MoreGames"));
        Assert.Contains("id=com.example.runner", Do("send GamePlayController Btn_pressed_ExitMenu_RateUs"));
        Assert.Contains("id=com.example.game3", Do("send GamePlayController Btn_pressed_ExitMenu_HotGame3"));
        Assert.EndsWith("panel MainMenu", Do("send GamePlayController Btn_pressed_ExitMenu_No", "show"));
        // Yes on the exit menu must reach Application.Quit, which sets Host.quit.
        Do("send GamePlayController BtnPressed_MainMenu_Exit", "send GamePlayController Btn_pressed_ExitMenu_Yes");
        Assert.True(Host.quit);
    }

    [Fact]
    public void TapToPlayStartsEveryControllerAndTheDistance()
    {
        Launch("GamePlay");
        Assert.Contains("panel TapToPlay", Do(Play, "show"));
        Do(TapToPlay, "wait 1");
        // The distance label grows by 18 per second of running, while the player's z stays near
        // 10.
        Assert.Contains("label Distance: 18", Do("show"));
        Assert.InRange(Position("FPSPlayerController").z, 9.5f, 10.5f);
        Assert.Equal(1, Count("Pistol(Clone)"));
        Assert.True(Position("RealZombie(Clone)").z > 20);
        // Exactly one weapon pack of either kind is out after the first second.
        Assert.Equal(1, Count("GunPack(Clone)") + Count("RiflePack(Clone)"));
    }

    [Fact]
    public void SteeringMovesThePlayerAndTiltsTheCamera()
    {
        Launch("GamePlay");
        Do(Play, TapToPlay, "axis Horizontal 1", "wait 0.5");
        // Horizontal 1 for 0.5 s moves the player to about x 2.5, about 5 units per second, and
        // rolls the camera to a negative z.
        Assert.InRange(Position("FPSPlayerController").x, 2.4f, 2.6f);
        Assert.True(Get("Main Camera").transform.rotation.z < -0.1f);
        // A tilt of -1 for 0.5 s brings the player back from 2.5 to about 0, the same rate as the
        // axis in the other direction, and rolls the camera the other way.
        Do("axis Horizontal 0", "tilt -1 0 0", "wait 0.5");
        Assert.InRange(Position("FPSPlayerController").x, -0.1f, 0.1f);
        Assert.True(Get("Main Camera").transform.rotation.z > 0.1f);
    }

    [Fact]
    public void AShotKillsTheZombieInTheLineOfFireOnceAndBulletsAndZombiesGo()
    {
        Launch("GamePlay", seed: 5);
        Do(Play, TapToPlay, "wait 3.2");
        // With seed 5, after 3.2 s a zombie stands straight ahead at z 51, in the line of fire.
        Assert.Contains("RealZombie(Clone) at (0.00, 0.00, 51.00)", Do("where RealZombie(Clone)"));
        // The muzzle flash shows and the pistol plays its shot within 0.02 s, and the flash is
        // inactive again by 0.07 s.
        Do("tap", "wait 0.02");
        Assert.Contains("MuzzleFlash at", Do("where MuzzleFlash"));
        Assert.Contains("active playing Single_Shot", Do("where Pistol(Clone)"));
        Do("wait 0.05");
        Assert.Contains("inactive", Do("where MuzzleFlash"));
        string zombie = Do("where RealZombie(Clone)");
        // The hit zombie dies where it stood, unrotated and still active.
        Assert.Contains("(0.00, 0.00, 51.00) rotation (0.000, 0.000, 0.000, 1.000) active DyingNumber=", zombie);
        Assert.Contains("InDyingPose=True", zombie);
        Do("tap", "wait 0.1");
        // Two taps leave two Bullet clones and Bullets 28, yet ZombiesKilled counts the one zombie
        // only once.
        Assert.Contains("label ZombiesKilled: 1\nlabel Bullets: 28", Do("show"));
        Assert.Equal(2, Count("Bullet(Clone)"));
        // the dead zombie is passed without ending the run; bullets go after 3 s, zombies after 8 s
        Assert.DoesNotContain("Player Ko Maar Do", Do("wait 3"));
        Assert.Equal(0, Count("Bullet(Clone)"));
        Do("wait 4.6");
        // About 7.77 s after the first tap the dead zombie is still there; by 7.87 s it is gone.
        Assert.Contains("(0.00, 0.00, 51.00)", Do("where RealZombie(Clone)"));
        Do("wait 0.1");
        Assert.DoesNotContain("(0.00, 0.00, 51.00)", Do("where RealZombie(Clone)"));
    }

    [Fact]
    public void PacksSpawnEveryEightSecondsButNotWhilePaused()
    {
        Launch("GamePlay");
        Do(Play, TapToPlay, "axis Horizontal 1", "wait 0.35", "axis Horizontal 0", "wait 7.55");
        // After 7.9 s of running one ammo pack or box is out; by 8.1 s there are two.
        Assert.Equal(1, Count("AmmoPack(Clone)") + Count("AmmoBox(Clone)"));
        Do("wait 0.2");
        Assert.Equal(2, Count("AmmoPack(Clone)") + Count("AmmoBox(Clone)"));
        // Ten seconds of pause spawn nothing, so the count stays 2.
        Do("send GamePlayController BtnPressed_GamePlay_Pause", "wait 10");
        Assert.Equal(2, Count("AmmoPack(Clone)") + Count("AmmoBox(Clone)"));
        // the last prefab of each kind comes up too
        Do("send GamePlayController BtnPressed_PausedMenu_Resume", "wait 24");
        Assert.True(Count("RiflePack(Clone)") > 0 && Count("AmmoBox(Clone)") > 0);
    }

    [Fact]
    public void PauseResumeRetryAndMainMenu()
    {
        Launch("GamePlay");
        Do(Play, TapToPlay, "wait 1");
        string paused = Do("send GamePlayController BtnPressed_GamePlay_Pause", "wait 1", "show");
        Assert.Contains("Heyzap interstitial shown", paused);
        Assert.EndsWith("panel PauseMenu", paused);
        // The player's z is unchanged after a paused second.
        Assert.InRange(Position("FPSPlayerController").z, 9.5f, 10.5f);
        // Distance reads 18 after one running second, does not grow in the paused second, and
        // reaches 36 after one more running second.
        Assert.Contains("label Distance: 36", Do("send GamePlayController BtnPressed_PausedMenu_Resume", "wait 1", "show"));
        Do("send GamePlayController BtnPressed_PausedMenu_Retry", "wait 0.1");
        Assert.Equal("panel TapToPlay", Do("show"));
        // Exactly one GoogleMobileAdsObj must remain after Retry and again after returning to
        // MainMenu.
        Assert.Equal(1, Count("GoogleMobileAdsObj"));
        Do(TapToPlay, "send GamePlayController BtnPressed_GamePlay_Pause", "send GamePlayController BtnPressed_PausedMenu_MainMenu", "wait 0.1");
        Assert.Equal("panel MainMenu", Do("show"));
        Assert.Equal(1, Count("GoogleMobileAdsObj"));
    }

    [Fact]
    public void ALivingZombieEndsTheRunAndTheBestDistanceIsKeptOnlyWhenBeaten()
    {
        Launch("GamePlay", seed: 5);
        // With seed 5 and no shots, a living zombie reaches the player by 5.1 s, logging the
        // end-of-run message and the death sound and leaving BloodSplatter as the last panel.
        string hit = Do(Play, TapToPlay, "wait 5.1", "show");
        Assert.Contains("Player Ko Maar Do", hit);
        Assert.Contains("Sound PlayerDie", hit);
        Assert.EndsWith("panel BloodSplatter", hit);
        // The camera's local height is off 0.8 while the hit plays and is back at 0.8 by 2.8 s
        // later, still before GameOver shows.
        Assert.NotEqual(0.8f, Get("Main Camera").transform.localPosition.y);
        Assert.DoesNotContain("GameOver", Do("wait 2.8", "show"));
        Assert.Equal(0.8f, Get("Main Camera").transform.localPosition.y);
        // GameOver appears by 3.1 s after the hit; a run distance of 90 matches 18 per second over
        // about five seconds.
        Assert.Contains("panel GameOver\npanel BloodSplatter\nlabel RunDistance: 90\nlabel RunZombiesKilled: 0\nlabel BestDistance: 90", Do("wait 0.3", "show"));
        Assert.Equal(50, Get("BloodSplatter").GetComponent<UITexture>().alpha);
        // With no earlier best, the 90 is saved as the only preference.
        Assert.Equal("BestDistance=90", Do("prefs"));
        Do("send GamePlayController BtnPressed_GameOverMenu_Retry", "wait 0.1");
        Assert.Equal("panel TapToPlay", Do("show"));

        // Relaunching with 500 saved: the same 90 run does not beat it, so BestDistance stays 500
        // in the label and in prefs.
        Launch("GamePlay", "BestDistance=500", 5);
        Assert.Contains("label RunDistance: 90\nlabel RunZombiesKilled: 0\nlabel BestDistance: 500", Do(Play, TapToPlay, "wait 9", "show"));
        Assert.Equal("BestDistance=500", Do("prefs"));
        Do("send GamePlayController BtnPressed_GameOverMenu_MainMenu", "wait 0.1");
        Assert.Equal("panel MainMenu", Do("show"));
    }

    [Fact]
    public void ATileMovesAheadOneSecondAfterThePlayerEntersIt()
    {
        Launch("GamePlay");
        Do(Play, TapToPlay, "wait 1.4");
        // Tile1 jumps from z 20 to 110, 90 units on, between 1.4 and 1.5 s of running.
        Assert.Equal(20, Position("Tile1").z);
        Do("wait 0.1");
        Assert.Equal(110, Position("Tile1").z);
    }

    [Fact]
    public void ZombieAnimationCodesSetTheAnimator()
    {
        Launch("GamePlay");
        Do(Play, TapToPlay, "wait 0.2");
        Animator animator = Get("RealZombie(Clone)").GetComponent<Animator>();
        // A fresh zombie starts idle with an idle variant from 1 to 3.
        Assert.True(animator.GetBool("InIdlePos"));
        Assert.InRange(animator.GetInteger("IdleNumber"), 1, 3);
        Do("send RealZombie(Clone) CallToPlayRealZombiesAnimator 2");
        // Code 2 switches idle to walking with WalkingOrRunning 1, code 3 switches walking to
        // attacking, and after codes 4 and 7 the zombie is dying; each pose picks a variant from 1
        // to 3.
        Assert.True(animator.GetBool("InWalkingPose") && !animator.GetBool("InIdlePos") && animator.GetInteger("WalkingOrRunning") == 1);
        Do("send RealZombie(Clone) CallToPlayRealZombiesAnimator 3");
        Assert.True(animator.GetBool("InAttackingPose") && !animator.GetBool("InWalkingPose"));
        Assert.InRange(animator.GetInteger("AttackingNumber"), 1, 3);
        Do("send RealZombie(Clone) CallToPlayRealZombiesAnimator 4", "send RealZombie(Clone) CallToPlayRealZombiesAnimator 7");
        Assert.True(animator.GetBool("InDyingPose") && !animator.GetBool("InAttackingPose"));
        Assert.InRange(animator.GetInteger("DyingNumber"), 1, 3);
    }
}
