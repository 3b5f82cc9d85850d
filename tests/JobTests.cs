/*
 * Each test resets the static state through Game.Start or Game.Mission, drives the scene with
 * semicolon-separated commands (wait, click at screen coordinates, key, drag, walk), and checks
 * the drawn GUI text, the log, PlayerPrefs, Time.timeScale and scene objects. Game.Mission(n)
 * saves Value as n - 1 and senstivityValue as 2, waits out loading and presses start, so turns
 * scale by 2 unless a test saves another value. Commands run in order, each acting on the screen
 * the previous one left.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

// One test for each thing the game does, from the menu through the missions.
public class JobTests
{
    [Fact]
    public void MainMenuShowsBannerMusicHelpAndSavesSound()
    {
        // Click 629 748 opens help, which 20 20 or Escape closes; 1225 641 turns sound off and
        // saves Soundoff as 1.
        Start(0);
        Run("wait 0.1; click 629 748; wait 0.1");
        Assert.Contains("ad: ShowBanner", Log);
        Assert.Contains("sound MainMenu: clip", Log);
        Assert.Contains("How To Play ?", Drawn);
        Run("click 20 20; wait 0.1");
        Assert.DoesNotContain("How To Play ?", Drawn);
        Run("click 629 748; key Escape");
        Assert.DoesNotContain("How To Play ?", Drawn);
        Run("click 1225 641");
        Assert.Equal("1", PlayerPrefs.values["Soundoff"]);

        // With Soundoff=1 saved, the menu must skip its music and draw the sound-off button.
        Start(0, "Soundoff=1");
        Run("wait 0.1");
        Assert.DoesNotContain("sound MainMenu", Log);
        Assert.Contains("button SoundBtnOff", Drawn);
    }

    [Fact]
    public void ArcherSelectSavesArcherAndOpensMissionsOnPageOne()
    {
        Start(0);
        Run("click 349 748; click 980 500; wait 0.1");
        Assert.Equal("2", PlayerPrefs.values["ArcherVal"]);
        // The trailing space keeps mission1 from also matching mission10 to mission19.
        Assert.Contains("button mission1 ", Drawn);
        Assert.DoesNotContain("Prebtn", Drawn);
        // Left on page 2, mission select opens on page 1 again.
        Run("click 1213 443; key Escape; click 349 748; click 300 500; wait 0.1");
        Assert.Contains("button Nextbtn", Drawn);
        Assert.DoesNotContain("button mission19 ", Drawn);
    }

    [Fact]
    public void MissionSelectOpensUnlockedMissionsAndPages()
    {
        // Misscomplete=18 unlocks up to mission 19, so page two draws mission19 as a normal
        // button, mission20 locked, and no next-page button.
        Start(0, "Misscomplete=18");
        Run("click 349 748; click 300 500; wait 0.1");
        Assert.Contains("button mission18 ", Drawn);
        Run("click 1213 443; wait 0.1");
        Assert.Contains("button mission19 ", Drawn);
        Assert.Contains("button mission20lock ", Drawn);
        Assert.DoesNotContain("Nextbtn", Drawn);
        Run("click 357 306");
        Assert.False(PlayerPrefs.values.ContainsKey("Value"));
        Run("click 55 443; wait 0.1");
        Assert.Contains("button mission1 ", Drawn);
        // Mission 18 is saved as Value 17 because Value counts from zero; with no ArcherVal saved
        // the preview is BoyArcher_S.
        Run("click 1077 683; wait 0.1");
        Assert.Equal("17", PlayerPrefs.values["Value"]);
        Assert.Contains("button okBtn", Drawn);
        Assert.Equal("BoyArcher_S", GameObject.FindWithTag("SensPlayer").name);
    }

    [Fact]
    public void SensitivitySliderDrivesPreviewAndOkLoadsMission()
    {
        Start(0);
        // Click 566.6 700 on the slider must give 1.0 to two decimals on the preview's MouseLook,
        // and OK saves that value and loads the game scene.
        Run("click 349 748; click 300 500; click 177 306; click 566.6 700");
        Assert.Equal(1.0f, GameObject.FindWithTag("SensPlayer").GetComponent<MouseLook>().sensitivityX, 2);
        Run("click 1146 747");
        Assert.Contains("L O A D I N G", Drawn);
        Assert.Equal(1.0f, PlayerPrefs.GetFloat("senstivityValue"), 2);
        Assert.EndsWith("load animalGame_Scene", Log);
    }

    [Fact]
    public void EscapeStepsBackThenAsksBeforeQuitting()
    {
        Start(0);
        // Escape steps from the sensitivity screen back to mission select and removes the preview;
        // two more presses reach the quit prompt, which stops time.
        Run("click 349 748; click 300 500; click 177 306; key Escape");
        Assert.Contains("texture selectBackImg", Drawn);
        Assert.Null(GameObject.FindWithTag("SensPlayer"));
        Run("key Escape; key Escape");
        Assert.Contains("texture sureBack", Drawn);
        Assert.Equal(0, Time.timeScale);
        // Click 717 437 dismisses the prompt and restores time; 547 437 quits.
        Run("key Escape; click 717 437; wait 0.1");
        Assert.DoesNotContain("sureBack", Drawn);
        Assert.Equal(1, Time.timeScale);
        Run("key Escape; click 547 437");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void MissionStartsWithEnvironmentArcherLoadingThenTarget()
    {
        Start(1, "Value=0 ArcherVal=1");
        // Loading shows at 0.1 s; by 2.6 s the target screen is up with time stopped until 640 565
        // starts play.
        Run("wait 0.1");
        Assert.Contains("L O A D I N G", Drawn);
        Assert.True(Controller.EnvirmentObj[1].active);
        Assert.Equal("BoyArcher", Archer.gameObject.name);
        Run("wait 2.5");
        Assert.Contains("label name11 \"Kill 3 BOARS\"", Drawn);
        Assert.Equal(0, Time.timeScale);
        Run("click 640 565");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void CountdownEndsInGameOverOnce()
    {
        Start(1, "Value=0");
        Run("wait 0.1");
        // 02:33 is 153 seconds, passed by the 0.1 + 2.5 + 151 seconds waited; a count of 1
        // requires exactly one video ad request.
        Assert.Contains("\"02:33\"", Drawn);
        Run("wait 2.5; click 640 565; wait 151");
        Assert.Contains("texture GameoverImgBack", Drawn);
        Assert.Contains("button RestartBtn", Drawn);
        Assert.Equal(1, Count("ad: ShowVideo"));
    }

    [Fact]
    public void KillsWinTheMissionAndNextLoadsTheNextOne()
    {
        Mission(1, "senstivityValue=1.5");
        // A drag turns by sensitivity times distance: 7 at 1.5 gives +10.5 degrees and -14 gives
        // -21, so the shots leave at yaws 0, 10.5 and -10.5.
        Run($"{Fire}; wait 0.3; drag 7 0; {Fire}; wait 0.3; drag -14 0; {Fire}; wait 6");
        Assert.Contains("label nameStyle \"3/3\"", Drawn);
        Assert.Contains("texture MissionComImgBack", Drawn);
        Assert.Equal(1, Count("ad: ShowInter"));
        Assert.Equal("1", PlayerPrefs.values["Misscomplete"]);
        Run("click 720 450");
        Assert.Equal("1", PlayerPrefs.values["Value"]);
        Assert.EndsWith("load animalGame_Scene", Log);
    }

    [Fact]
    public void PauseStopsTheCountdownUntilResume()
    {
        var c = Mission(1);
        // While paused by 1220 154, time_t must not move and the move controls hide; resuming by
        // 770 450 or by Escape lets at least 0.9 of each second run off.
        Run("click 1220 154; wait 0.1");
        float left = c.time_t;
        Run("wait 2");
        Assert.Equal(left, c.time_t);
        Assert.Contains("texture PauseImgBack1", Drawn);
        Assert.False(c.MoveControle.active);
        Run("click 770 450; wait 1");
        Assert.True(c.time_t < left - 0.9f);
        Assert.True(c.MoveControle.active);
        left = c.time_t;
        Run("click 1220 154; key Escape; wait 1");
        Assert.True(c.time_t < left - 0.9f);
        Assert.True(c.MoveControle.active);
        // Escape during play stops time, and 520 450 then loads the main menu scene.
        Run("key Escape; wait 1");
        Assert.Equal(0, Time.timeScale);
        Run("click 520 450");
        Assert.EndsWith("load MainScene_animal", Log);
    }

    [Fact]
    public void AnimalHeadKillsArcherAndEndsTheMission()
    {
        // From mission 21 animals chase, so walking 10 ends the mission: one hit sound and one
        // video ad, archer Action 5, gameOver on every isNotarcher animal, and the camera at
        // deathPosi from the archer.
        Mission(21);
        Run("walk 0 10; wait 5");
        Assert.Equal(1, Count("sound Controller: ArcherHitsound"));
        Assert.Equal(1, Count("ad: ShowVideo"));
        Assert.Contains("texture GameoverImgBack", Drawn);
        Assert.Equal(5, Archer.anim.GetInteger("Action"));
        Assert.All(Animals.Where(a => a.isNotarcher), a => Assert.True(a.gameOver));
        var cam = Archer.cam.GetComponent<ArcherCam>();
        Assert.Equal(0, Vector3.Distance(cam.transform.position, Archer.transform.position + cam.deathPosi), 3);
    }

    [Fact]
    public void DragTurnsByTheSavedSensitivityWithPitchClamped()
    {
        Mission(1);
        // At sensitivity 2, a drag of 10 yaws 20 degrees; a vertical drag of 100 must stop at 300,
        // which is -60 in 0 to 360 form.
        Run("drag 10 0");
        Assert.Equal(20, Archer.transform.localEulerAngles.y, 2);
        Run("drag 0 100");
        Assert.Equal(300, Archer.transform.localEulerAngles.x, 2);
        // A drag while paused changes nothing, and with no saved sensitivity the factor is 1, so
        // the same drag yaws 10.
        Run("key Escape; drag 10 0");
        Assert.Equal(20, Archer.transform.localEulerAngles.y, 2);

        Start(1, "Value=0");
        Run("wait 2.6; click 640 565; drag 10 0");
        Assert.Equal(10, Archer.transform.localEulerAngles.y, 2);
    }

    [Fact]
    public void FireWhileAimingLaunchesArrowAtWhatTheAimHits()
    {
        Mission(1);
        // After walk 0 0 the first Fire launches no arrow; the second launches one aimed at the
        // boar and flying along the camera's forward direction.
        Run($"walk 0 0; {Fire}; wait 0.2");
        Assert.Null(Archer.spawn.arrow);
        Run($"{Fire}; wait 0.1");
        var arrow = Archer.spawn.arrow.GetComponent<AutoDestroy>();
        Assert.Equal("BOAR_1(Clone)", arrow.AIName);
        Assert.Equal(Archer.cam.transform.forward.z, arrow.transform.forward.z, 3);
        Assert.Contains("sound Controller: ArrowSound", Log);
    }

    [Fact]
    public void FarHitSlowsTheAnimalAndFollowsTheArrowThenKills()
    {
        var c = Mission(1);
        // A far hit runs at timeScale 0.8 with the arrow camera 2 to 2.5 units behind; the kill
        // counts after 4 seconds, normal time and camera return 1.2 seconds later, and the arrow
        // is gone 7 seconds after that.
        Run($"{Fire}; wait 0.1");
        Assert.Equal(0.8f, Time.timeScale);
        Assert.True(c.arrowCam.camera.enabled);
        Assert.False(Archer.cam.camera.enabled);
        Assert.InRange(Vector3.Distance(c.arrowCam.transform.position, Archer.spawn.arrow.transform.position), 2, 2.5f);
        Assert.Equal(0, c.EnemyVal);
        Run("wait 4");
        Assert.Equal(1, c.EnemyVal);
        Run("wait 1.2");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Archer.cam.camera.enabled);
        Run("wait 7");
        Assert.True(Archer.spawn.arrow == null);
    }

    [Fact]
    public void CamerasFollowStanceAndDeath()
    {
        Mission(1);
        // Setting yaw to 90 by hand and dragging 5 at sensitivity 2 gives 100, and the camera
        // returns from walkPosi to aimPosi depth.
        var cam = Archer.cam.GetComponent<ArcherCam>();
        Assert.Equal(cam.aimPosi.y, cam.transform.localPosition.y);
        Run("walk 0 1");
        Assert.Equal(cam.walkPosi.z, cam.transform.localPosition.z);
        Archer.transform.localEulerAngles = new Vector3(0, 90, 0);
        Run("wait 0.1; drag 5 0");
        Assert.Equal(cam.aimPosi.z, cam.transform.localPosition.z);
        Assert.Equal(100, Archer.transform.localEulerAngles.y, 2);
    }

    [Fact]
    public void AnimalsDriftIdleAndRunFromTheArcher()
    {
        Start(1, "Value=0");
        // 1.6 s into play the second animal has drifted to z 24.5; walking 9.4 leaves it calm, 9.6
        // makes it run past z 29, and moving it to z 100 deactivates it.
        Run("wait 2.5; click 640 565; wait 1.6");
        var boar = Animals[1];
        Assert.Equal(24.5f, boar.transform.position.z, 1);
        Run("wait 1; walk 0 9.4; wait 0.1");
        Assert.False(boar.isRun);
        Run("walk 0 0.2; wait 1");
        Assert.True(boar.isRun);
        Assert.True(boar.transform.position.z > 29);
        boar.transform.position = new Vector3(0, 0, 100);
        Run("wait 0.1");
        Assert.False(boar.gameObject.active);

        Run("wait 15");
        Assert.Contains("sound BOAR_1(Clone): clip", Log);
    }

    [Fact]
    public void NearHitKillsAtOnceRagdollsAndRemovesTheAnimal()
    {
        var c = Mission(1);
        var boar = Animals[1];
        // Walking 20.5 closes in, so one hit kills at normal speed, plays DieSound, makes every
        // child Rigidbody non-kinematic and removes the boar within 8 seconds.
        Run($"walk 0 20.5; wait 0.1; {Fire}; wait 0.1");
        Assert.Equal(1, c.EnemyVal);
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("sound BOAR_1(Clone): DieSound", Log);
        Assert.All(boar.gameObject.GetComponentsInChildren<Rigidbody>(), r => Assert.False(r.isKinematic));
        Run("wait 8");
        Assert.True(boar == null);
    }

    [Fact]
    public void TutorialHintShowsOnceFadesAndCursorLocks()
    {
        Mission(1);
        Assert.Contains("Drag to look around", Drawn);
        // After walking 5 and 2.1 seconds the hint is gone and its text drawn at alpha 0 (the
        // pattern allows -0.0); walking back does not restore it.
        Run("walk 0 5; wait 2.1");
        Assert.Empty(Controller.MissionArray[0].GetComponentsInChildren<HintManagement>());
        Assert.Matches("\"Drag to look around.*\" alpha -?0.0", Drawn);
        Run("walk 0 -5; wait 1");
        Assert.Matches("\"Drag to look around.*\" alpha -?0.0", Drawn);
        Run("click 10 790");
        Assert.True(Screen.lockCursor);
        Run("key Escape");
        Assert.False(Screen.lockCursor);
    }
}
