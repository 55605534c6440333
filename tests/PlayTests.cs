/*
 * Checks the play scene, opened with Play(level) and driven with the same Run commands as the
 * menu, plus "shoot", "hit", "particle" and "hold". Results are read from ScoreManager counters,
 * PlayerPrefs, labels and Engine.Objects. A level opens on the briefing with time frozen. "key T"
 * taps to play and sends the first enemy wave, and kills bring further waves until the mission is
 * completed. Timed checks bracket an event between two waits, such as absent at 2.9 seconds and
 * present at 3.1, or give Until a limit in seconds. GameData.Instance's Enemy_patrol and
 * Enemy_Tower are indexed by level minus one.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Run;

/// <summary>The play scene's jobs, P1 to P18, and the rules they rest on, reached from the menu.</summary>
public class PlayTests
{
    public PlayTests() { Start(); }

    /// <summary>
    /// Looked up by tag on each read, so it gives null once the player is destroyed, as at the end
    /// of a mission.
    /// </summary>
    static GameObject Player { get { return GameObject.FindGameObjectWithTag("Player"); } }

    static ScoreManager Score { get { return Get<ScoreManager>(); } }

    [Fact]
    public void P1_BriefingShowsTheLevelAndFreezesTime()
    {
        // Level 11 has 3 enemies of each kind and a 600 reward. Time.time is read before the wait
        // and must not move, because the briefing holds timeScale at 0.
        Play(11);
        Assert.True(Active("InstructionScreen"));
        Assert.Equal("11", Text("MissionindexText"));
        Assert.Equal(new[] { "3", "3", "3", "3", "600" }, new[] { "PatrolText", "towerText", "parachuteText", "vehicletext", "MissionReward_text" }.Select(Text));
        float time = Time.time;
        Do("wait 1");
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(time, Time.time);
        // The player stands on the spawn point named by GameController's asigned_Position, and one
        // of the two wind directions is saved.
        Assert.Equal(Obj("PlayerPositions" + Get<GameController>().asigned_Position).transform.position, Player.transform.position);
        Assert.Contains(PlayerPrefs.GetString("WindDirection"), new[] { "Right2Left", "Left2Right" });
    }

    [Fact]
    public void P2_TapToPlaySendsTheFirstWaveAndKillsBringTheNext()
    {
        // Tapping restores timeScale 1 and sends one enemy of each kind, with the tower placed on
        // one of the TowerPositions children.
        Play(11);
        Do("key T");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Active("InstructionScreen"));
        foreach (string kind in new[] { "Tower(Clone)", "Patrol(Clone)", "Parachutist(Clone)", "Vehicle(Clone)" }) Assert.Equal(1, Count(kind));
        Assert.Contains(Obj("Tower(Clone)").transform.position, Obj("TowerPositions").GetComponentsInChildren<Transform>().Select(t => t.position));
        // Two kills leave the wave running. The third resets EnemyWaveCount to 0 and sends the
        // next wave while the first vehicle is still alive, hence two vehicles.
        Do("shoot Tower(Clone)", "shoot Patrol(Clone)");
        Assert.Equal(0, Count("Tower(Clone)"));
        Do("shoot Parachutist(Clone)");
        Assert.Equal(0, Score.EnemyWaveCount);
        Assert.Equal(1, Count("Tower(Clone)"));
        Assert.Equal(2, Count("Vehicle(Clone)"));
    }

    [Fact]
    public void P2_EachKindSendsItsShareOfTheLevelAWave()
    {
        Play(5);
        Do("key T");
        // On level 5, a wave is two patrols, one parachutist and one vehicle, with no tower.
        Assert.Equal(new[] { 2, 1, 1, 0 }, new[] { "Patrol(Clone)", "Parachutist(Clone)", "Vehicle(Clone)", "Tower(Clone)" }.Select(Count));
    }

    [Fact]
    public void P2_CountsTheWavesDoNotDivideAreEachSentOnceAndFinishTheMission()
    {
        Play(3);
        // Index 2 holds level 3. Raising it to 3 patrols and 1 tower gives totals that the waves
        // do not divide evenly.
        GameData.Instance.Enemy_patrol[2] = 3;
        GameData.Instance.Enemy_Tower[2] = 1;
        Do("key T");
        Assert.Equal(new[] { 2, 1, 1 }, new[] { "Patrol(Clone)", "Parachutist(Clone)", "Tower(Clone)" }.Select(Count));
        int kills = 0;
        // Shoots the first Enemy-tagged object found, by instance id, until none is left. Exactly
        // six kills must finish mission 3, so every enemy is sent once and none twice.
        for (GameObject enemy; (enemy = GameObject.FindGameObjectWithTag("Enemy")) != null; kills++) Do("shoot #" + enemy.GetInstanceID());
        Assert.Equal(6, kills);
        Assert.Equal("Completed", PlayerPrefs.GetString("Mission3"));
    }

    [Fact]
    public void P3_PatrolWalksToAFreePointStopsAndFires()
    {
        // Level 1 sends two patrols, and each must pick a different target point.
        Play(1);
        Do("key T", "frames 1");
        GameObject[] patrols = Engine.Objects.Where(go => go.name == "Patrol(Clone)").ToArray();
        Assert.NotEqual(patrols[0].GetComponent<MoveToWardsPlayer>().Target, patrols[1].GetComponent<MoveToWardsPlayer>().Target);
        GameObject patrol = patrols[0];
        var animator = patrol.GetComponent<Animator>();
        // The patrol gets 8 seconds to arrive. Its mover is then off within 1 unit of the target,
        // and its animator Index goes from 1 to 2 within 1.1 seconds.
        Until(() => !patrol.GetComponent<MoveToWardsPlayer>().enabled, 8f);
        Assert.True(Vector3.Distance(patrol.GetComponent<MoveToWardsPlayer>().Target.position, patrol.transform.position) <= 1f);
        Assert.Equal(1, animator.GetInteger("Index"));
        Until(() => animator.GetInteger("Index") == 2, 1.1f);
        var muzzle = patrol.GetComponentsInChildren<ParticleEmitter>()[0];
        // Bullets are counted before the muzzle lights, so a rise shows the shot. The flash then
        // goes out within 0.2 seconds and comes back within 5.
        int bullets = Count("AverageBullet(Clone)");
        Until(() => muzzle.emit, 2.1f);
        Assert.True(Count("AverageBullet(Clone)") > bullets);
        Until(() => !muzzle.emit, 0.2f);
        Until(() => muzzle.emit, 5f);

        // isAgile set from outside is cleared again by the next frame.
        enemyController.Instance.isAgile = true;
        Do("frames 1");
        Assert.False(enemyController.Instance.isAgile);
    }

    [Fact]
    public void P4_TowerFacesThePlayerFiresAndTakesParticleHits()
    {
        Play(1);
        Do("key T", "frames 1");
        GameObject tower = Obj("Tower(Clone)");
        // The tower's forward axis, (0, 0, 1) turned into world space, must match the unit vector
        // to the player within 0.001.
        Vector3 toPlayer = Player.transform.position - tower.transform.position;
        Vector3 facing = tower.transform.TransformDirection(new Vector3(0f, 0f, 1f));
        Assert.True(Vector3.Distance(toPlayer / toPlayer.magnitude, facing) < 0.001f);
        // Its Tower animator value reaches 1 within 8 seconds. The newest SimpleBullet leaves at
        // speed 100, checked to three decimals.
        Until(() => tower.GetComponent<Animator>().GetInteger("Tower") == 1, 8f);
        Assert.Equal(100f, Engine.Objects.Last(go => go.name == "SimpleBullet(Clone)").GetComponent<Rigidbody>().velocity.magnitude, 3);
        // A particle hit removes the tower, whose reference then compares equal to null, and
        // counts one kill.
        Do("particle Tower(Clone)");
        Assert.True(tower == null);
        Assert.Equal(1, Score.Enemycounter);
    }

    [Fact]
    public void P5_ParachutistLandsAt52AndTurnsOnItsGroundAI()
    {
        Play(2);
        Do("key T", "frames 1");
        GameObject soldier = Obj("Parachutist(Clone)");
        var chute = soldier.GetComponent<parashootEnemyController>();
        // While falling, the gun is hidden and the animator is off.
        Assert.False(chute.gun.activeSelf);
        Assert.False(soldier.GetComponent<Animator>().enabled);
        // The landing comes within 8 seconds at exactly y 52. The chute script is then off, the
        // chute hidden, the gun shown and the ground scripts on with Index 1, and the mover has
        // its Target one frame later.
        Until(() => !chute.enabled, 8f);
        Assert.Equal(52f, soldier.transform.position.y);
        Assert.False(chute.pharachute.activeSelf);
        Assert.True(chute.gun.activeSelf);
        Assert.True(soldier.GetComponent<NavMeshAgent>().enabled && soldier.GetComponent<Enemy>().enabled);
        Assert.True(soldier.GetComponent<MoveToWardsPlayer>().enabled && soldier.GetComponent<enemyController>().enabled);
        Assert.Equal(1, soldier.GetComponent<Animator>().GetInteger("Index"));
        Do("frames 1");
        Assert.NotNull(soldier.GetComponent<MoveToWardsPlayer>().Target);
    }

    [Fact]
    public void P6_VehicleDrivesToItsPointAndGoesFourSecondsAfterItsCommando()
    {
        Play(4);
        Do("key T");
        GameObject vehicle = Obj("Vehicle(Clone)");
        var controller = vehicle.GetComponent<vehicleController>();
        // The vehicle on level 4 drives with every wheel enabled. Within 12 seconds it stops,
        // within 1 unit of its Target, with every wheel disabled.
        Assert.True(controller.wheels.All(w => w.enabled));
        Until(() => !controller.wheels[0].enabled, 12f);
        Assert.True(controller.wheels.All(w => !w.enabled));
        Assert.True(Vector3.Distance(controller.Target.position, vehicle.transform.position) <= 1f);
        // After its commando is shot, the vehicle survives 3.9 seconds and is gone by 4.1, so it
        // leaves about 4 seconds after that kill.
        Do("shoot #" + controller.Commando.GetInstanceID(), "wait 3.9");
        Assert.False(vehicle == null);
        Do("wait 0.2");
        Assert.True(vehicle == null);
    }

    [Fact]
    public void P7_HelicopterFiresOneMissileWhichTheAPlayerHitDestroys()
    {
        Play(1);
        // Before the tap, no missile comes even after a second. After the tap, exactly one comes
        // within 2 seconds, with the helicopter at local z 20 to 24, and no second one follows in
        // the next 2 seconds.
        Do("wait 1");
        Assert.Equal(0, Count("Missile(Clone)"));
        Do("key T");
        Until(() => Count("Missile(Clone)") == 1, 2f);
        Assert.InRange(Obj("Helicopter").transform.localPosition.z, 20f, 24f);
        Do("wait 2");
        Assert.Equal(1, Count("Missile(Clone)"));
        // A hit from an Enemy object leaves the missile in place; a Player hit destroys it.
        Do("hit Missile(Clone) Enemy");
        Assert.Equal(1, Count("Missile(Clone)"));
        Do("hit Missile(Clone) Player");
        Assert.Equal(0, Count("Missile(Clone)"));
    }

    [Fact]
    public void P8_AKillRaisesKillsScoreCoinsAndXP()
    {
        Play(1);
        // One patrol kill on level 1, which has 3 enemies in all, gives score 10, 10 coins held in
        // Coins_On_Enemy_Kill and 0.25 XP.
        Do("key T", "shoot Patrol(Clone)");
        Assert.Equal(1, Count("Patrol(Clone)"));
        Assert.Equal(new[] { 1, 1, 10 }, new[] { Score.Enemycounter, Score.EnemyWaveCount, Score.Score });
        Assert.Equal(10, PlayerPrefs.GetInt("Coins_On_Enemy_Kill"));
        Assert.Equal(0.25f, PlayerPrefs.GetFloat("XP"));
        Assert.Equal(new[] { "10", "1", "3" }, new[] { "scoreText", "Enemytext", "TotalEnemies" }.Select(Text));
    }

    [Fact]
    public void P8_AnEnemyDiesOnlyAtZeroHealthAndCountsOnce()
    {
        Play(1);
        Do("key T");
        var damage = Obj("Tower(Clone)").GetComponent<DamageManager>();
        // A shot takes 100 HP, so 150 falls to 50 and the tower lives.
        damage.HP = 150;
        Do("shoot Tower(Clone)");
        Assert.Equal(50, damage.HP);
        Assert.Equal(0, Score.Enemycounter);
        // Two 50-point hits take it to 0 and past, but the kill counts once, with 10 coins, and
        // the tower is gone by the next frame.
        damage.ApplyDamage(50, Vector3.zero, 0f, 0);
        damage.ApplyDamage(50, Vector3.zero, 0f, 0);
        Do("frames 1");
        Assert.Equal(1, Score.Enemycounter);
        Assert.Equal(10, PlayerPrefs.GetInt("Coins_On_Enemy_Kill"));
        Assert.Equal(0, Count("Tower(Clone)"));
    }

    [Fact]
    public void P9_KillingEveryEnemyCompletesTheMissionAndPays()
    {
        // At 0.75 XP, one kill's 0.25 reaches 1. XP and Level_Bar then reset to 0, and Level_Index
        // goes from 1 to 2.
        PlayerPrefs.SetFloat("XP", 0.75f);
        PlayerPrefs.SetFloat("Level_Bar", 0.95f);
        Play(1);
        Do("key T", "shoot Patrol(Clone)");
        Assert.Equal(0f, PlayerPrefs.GetFloat("XP"));
        Assert.Equal(0f, PlayerPrefs.GetFloat("Level_Bar"));
        Assert.Equal(2, PlayerPrefs.GetInt("Level_Index"));
        Assert.False(Active("AS_camera"));
        // The second patrol kill, with only the tower left, turns on the AS_camera.
        Do("shoot Patrol(Clone)");
        Assert.True(Active("AS_camera"));
        // The last kill completes mission 1 and unlocks mission 2. The finished screen comes
        // between 2.9 and 3.1 seconds later.
        Do("shoot Tower(Clone)");
        Assert.Equal("Completed", PlayerPrefs.GetString("Mission1"));
        Assert.Equal("Unlocked", PlayerPrefs.GetString("Mission2"));
        Do("wait 2.9");
        Assert.False(Active("LevelFinishedScreen"));
        Do("wait 0.2");
        Assert.True(Active("LevelFinishedScreen"));
        // Kill coins are banked then: 1000 + 130 = 1130, with Coins_On_Enemy_Kill back to 0. Of
        // the 130, 30 is the three 10-coin kills. The camera, the in-game UI and the player are
        // all gone.
        Assert.Equal(1130, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(0, PlayerPrefs.GetInt("Coins_On_Enemy_Kill"));
        Assert.Equal("130", Text("LevelFinishedCoinsText"));
        Assert.Equal("3", Text("LevelFinishedEnemiesText"));
        Assert.False(Active("AS_camera"));
        Assert.False(Active("InGameUi"));
        Assert.True(Player == null);

        // Back in the menu, the saved statuses show mission 1 completed and the mission 2 button
        // live.
        Do("click UiController.On_MainMenu", "frames 1");
        Assert.Equal("levelCompleted", Sprite("StatusPng1"));
        Assert.True(Button("Mission2"));
    }

    [Fact]
    public void P10_BulletHitsCostHealthAndShowBlood()
    {
        Play(1);
        // A SimpleBullet costs 5%, so the label reads 95% and the bar 0.95, and the blood overlay
        // is gone within 0.9 seconds. The AverageBullet and Missile hits after it cost 5 points
        // between them, down to 90%.
        Do("key T", "hit Player(Clone) SimpleBullet");
        Assert.Equal("95%", Text("PlayerhealthText"));
        Assert.Equal(0.95f, Obj("PlayerHealthBar").GetComponent<UnityEngine.UI.Image>().fillAmount, 3);
        Assert.True(Active("BloodEffect"));
        Do("wait 0.9");
        Assert.False(Active("BloodEffect"));
        Do("hit Player(Clone) AverageBullet", "hit Player(Clone) Missile");
        Assert.Equal("90%", Text("PlayerhealthText"));
        Assert.Equal(0.9f, Obj("PlayerHealthBar").GetComponent<UnityEngine.UI.Image>().fillAmount, 3);
    }

    /// <summary>
    /// Each SimpleBullet hit costs 5%, so 20 hits take the player from 100% to 0, and 10 hits to
    /// 50%.
    /// </summary>
    static void HitPlayer(int times)
    {
        for (int hit = 0; hit < times; hit++) Do("hit Player(Clone) SimpleBullet");
    }

    [Fact]
    public void P11_GameOverBanksKillCoinsAndAsksForARatingFromTheSecondTime()
    {
        Play(1);
        // Dying with one kill banks its 10 coins, 1010 in all. The game over screen, with an ad,
        // comes between 1.9 and 2.1 seconds after the last hit, with no rating prompt the first
        // time.
        Do("key T", "shoot Patrol(Clone)");
        HitPlayer(20);
        Assert.Equal("0%", Text("PlayerhealthText"));
        Assert.Equal(0f, Obj("PlayerHealthBar").GetComponent<UnityEngine.UI.Image>().fillAmount, 3);
        Do("wait 1.9");
        Assert.False(Active("GameOverScreen"));
        Do("wait 0.2");
        Assert.True(Active("GameOverScreen"));
        Assert.True(Logged("Ads: interstitial shown"));
        Assert.Equal(1010, PlayerPrefs.GetInt("Coins"));
        Assert.Equal("10", Text("game_over_coinsText"));
        Assert.False(Active("RateUsPop"));

        // On the second death, RateUsPop comes in place of the game over screen. Cancelling sets
        // GameOverCounter back to 0 and shows the game over screen.
        Do("click UiController.Replay");
        Do("key T");
        HitPlayer(20);
        Do("wait 2.1");
        Assert.True(Active("RateUsPop"));
        Assert.False(Active("GameOverScreen"));
        Do("click UiController.On_Cancel_RateUs");
        Assert.Equal(0, PlayerPrefs.GetInt("GameOverCounter"));
        Assert.True(Active("GameOverScreen"));
        Assert.False(Active("RateUsPop"));
    }

    [Fact]
    public void P11_OnceRatedTheGameOverScreenComesWithoutThePrompt()
    {
        // With GameOverCounter already 1, the first death brings the prompt. Rating sets isRated
        // to 1, opens the store page and shows the game over screen, and the next death skips the
        // prompt.
        PlayerPrefs.SetInt("GameOverCounter", 1);
        Play(1);
        Do("key T");
        HitPlayer(20);
        Do("wait 2.1", "click UiController.On_RateUs");
        Assert.Equal(1, PlayerPrefs.GetInt("isRated"));
        Assert.Equal("https://play.google.com/store/apps/details?id=com.example.snipergame", Engine.OpenedUrl);
        Assert.True(Active("GameOverScreen"));
        Do("click UiController.Replay");
        Do("key T");
        HitPlayer(20);
        Do("wait 2.1");
        Assert.True(Active("GameOverScreen"));
        Assert.False(Active("RateUsPop"));
    }

    [Fact]
    public void P12_CivilianLevelsShowTheCivilianWhoseBarSlidesOnAHit()
    {
        // Level 6 shows the civilian's health in place of the player's. Each 5% lost slides the
        // civilian bar 10.5 left: 95% at -10.5, then 90% at -21 after the AverageBullet and Barrel
        // hits together.
        Play(6);
        Assert.True(Active("CvlHlthObj"));
        Assert.False(Active("PlyrHlthObj"));
        Do("key T", "hit Civilian SimpleBullet");
        Assert.Equal("95%", Text("civilianHealthText"));
        Assert.Equal(-10.5f, Obj("CivilianHealthBar").transform.localPosition.x);
        Do("hit Civilian AverageBullet", "hit Civilian Barrel");
        Assert.Equal("90%", Text("civilianHealthText"));
        Assert.Equal(-21f, Obj("CivilianHealthBar").transform.localPosition.x);
    }

    [Theory]
    [InlineData(5, false)]
    [InlineData(10, true)]
    [InlineData(11, false)]
    public void P12_OnlyLevelsSixToTenShowTheCivilian(int level, bool civilian)
    {
        // The civilian shows only on levels 6 to 10. Level 10 is the top of that range, and levels
        // 5 and 11 lie just outside it.
        Play(level);
        Assert.Equal(civilian, Active("CvlHlthObj"));
        Assert.Equal(!civilian, Active("PlyrHlthObj"));
    }

    [Fact]
    public void P13_AHealthPackFillsHealthAtHalfOrLess()
    {
        Play(1);
        Do("key T");
        // At 55%, after 9 hits, the health button stays hidden. The tenth hit brings health to 50%
        // and shows it. H then spends one of the 2 packs and fills health to 100%.
        HitPlayer(9);
        Assert.False(Active("HealthButton"));
        HitPlayer(1);
        Assert.True(Active("HealthButton"));
        Do("key H");
        Assert.Equal(1, PlayerPrefs.GetInt("HealthPacks"));
        Assert.Equal("100%", Text("PlayerhealthText"));
        Assert.Equal(1f, Obj("PlayerHealthBar").GetComponent<UnityEngine.UI.Image>().fillAmount);
        // N closes the health popup with timeScale 1, and Y loads the menu, scene 0.
        Do("key N");
        Assert.False(Active("Health_Popup"));
        Assert.Equal(1f, Time.timeScale);
        Do("key Y");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void P13_WithoutPacksThereIsNoButtonAndNoHealing()
    {
        // With 0 packs, 50% health neither shows the button nor heals on H.
        PlayerPrefs.SetInt("HealthPacks", 0);
        Play(1);
        Do("key T");
        HitPlayer(10);
        Assert.False(Active("HealthButton"));
        Do("key H");
        Assert.Equal("50%", Text("PlayerhealthText"));
    }

    [Fact]
    public void P14_BSetsTheReserveAndAnEmptyClipIsRefilledFromIt()
    {
        Play(1);
        // B sets the TotalAmo reserve to 100.
        Do("key T", "key B");
        Assert.Equal(100, PlayerPrefs.GetInt("TotalAmo"));
        // The tower gets 10000 HP so it outlives every shot. Nine shots leave 1 in the 10-round
        // clip; the tenth empties it, and a full clip of 10 is drawn, leaving 90.
        Obj("Tower(Clone)").GetComponent<DamageManager>().HP = 10000;
        for (int shot = 0; shot < 9; shot++) Do("shoot Tower(Clone)");
        Assert.Equal("1", Text("clipText"));
        Do("shoot Tower(Clone)");
        Assert.Equal(new[] { "10", "90" }, new[] { "clipText", "totalAmotext" }.Select(Text));
        // With 5 in reserve and 1 in the clip, the next shot empties the clip, and the refill
        // takes all 5, leaving 0.
        PlayerPrefs.SetInt("TotalAmo", 5);
        PlayerPrefs.SetInt("ClipAmount", 1);
        Do("shoot Tower(Clone)");
        Assert.Equal(new[] { "5", "0" }, new[] { "clipText", "totalAmotext" }.Select(Text));
    }

    [Fact]
    public void P14_AnEmptyReserveLeavesTheClipEmpty()
    {
        Play(1);
        Do("key T");
        // With no reserve, the first shot empties the clip and nothing refills it. The second shot
        // is refused, and Do returns "clip empty".
        PlayerPrefs.SetInt("TotalAmo", 0);
        PlayerPrefs.SetInt("ClipAmount", 1);
        Obj("Tower(Clone)").GetComponent<DamageManager>().HP = 10000;
        Do("shoot Tower(Clone)");
        Assert.Equal("clip empty", Do("shoot Tower(Clone)"));
        Assert.Equal(0, PlayerPrefs.GetInt("ClipAmount"));
    }

    [Fact]
    public void P15_PauseResumeReplayNextAndMainMenu()
    {
        Play(1);
        // Pausing freezes time, shows the pause screen and hides the in-game UI and pause button.
        // The R and P keys resume and pause as well.
        Do("key T", "click UiController.On_Pause");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Active("PauseScreen"));
        Assert.False(Active("InGameUi") || Active("pause_button"));
        Do("key R");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Active("PauseScreen"));
        Assert.True(Active("InGameUi"));
        Do("key P");
        Assert.Equal(0f, Time.timeScale);
        // A after resuming logs AirStrike without turning on AS_camera.
        Do("click UiController.On_Resume", "key A");
        Assert.True(Logged("AirStrike"));
        Assert.False(Active("AS_camera"));

        // Replay reopens level 1 at the briefing. FS_Next moves to level 2 and writes it to
        // MenuUIManager.levelindex, and the main menu loads scene 0 with time running.
        Do("click UiController.Replay");
        Assert.True(Active("InstructionScreen"));
        Assert.Equal("1", Text("MissionindexText"));
        Do("click UiController.FS_Next");
        Assert.Equal("2", Text("MissionindexText"));
        Assert.Equal(2, MenuUIManager.levelindex);
        Do("click GameController.taptoPlay", "click UiController.On_MainMenu");
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void P15_NextAfterTheLastLevelPlaysItAgain()
    {
        Play(15);
        // Next on level 15, the last, keeps the index at 15 instead of going to 16.
        Do("click UiController.FS_Next", "key T");
        Assert.Equal(15, MenuUIManager.levelindex);
        Assert.Equal("15", Text("MissionindexText"));
    }

    [Fact]
    public void P16_RadarDrawsABlipForEachEnemyInRangeTurnedWithThePlayer()
    {
        Play(11);
        Do("key T", "frames 1");
        // Radar entries are the draws keyed by the RadarCam object: the background square first,
        // then one EnemyBlip for each enemy within 200 units of the player.
        string[] drawn = Engine.Drawn.Where(d => d.Key == Obj("RadarCam")).Select(d => d.Value).ToArray();
        Assert.Equal("RadarBG at (65, 100, 150, 150)", drawn[0]);
        int inRange = GameObject.FindGameObjectsWithTag("Enemy").Count(e => Vector3.Distance(e.transform.position, Player.transform.position) <= 200f);
        Assert.Equal(inRange, drawn.Count(d => d.StartsWith("EnemyBlip")));
        // Turning the player 90 degrees must move the first blip.
        Player.transform.eulerAngles = Player.transform.eulerAngles + new Vector3(0f, 90f, 0f);
        Do("frames 1");
        string[] turned = Engine.Drawn.Where(d => d.Key == Obj("RadarCam")).Select(d => d.Value).ToArray();
        Assert.NotEqual(drawn[1], turned[1]);
        // An enemy at the player's own position is drawn at the radar's centre: 65 + 150 / 2 = 140
        // and 100 + 150 / 2 = 175, as a 2 by 2 blip.
        Player.transform.position = GameObject.FindGameObjectsWithTag("Enemy")[0].transform.position;
        Do("frames 1");
        Assert.Contains("EnemyBlip at (140, 175, 2, 2)", Engine.Drawn.Where(d => d.Key == Obj("RadarCam")).Select(d => d.Value));
    }

    [Fact]
    public void P17_CameraBlitsLightsFadeAndBlastsGo()
    {
        Play(1);
        Do("frames 1");
        // After one frame, the main camera has blitted with its ramp texture.
        Assert.Contains(Engine.Drawn, d => d.Key == Obj("MainCamera") && d.Value == "blit with _RampTex Ramp");
        // The blast light is at intensity 1 at 1.5 seconds after the tap and at 0 by 2.7 seconds,
        // and the object is gone by 3.1.
        Do("key T", "wait 1.5");
        Assert.Equal(1f, Obj("Blast").GetComponent<Light>().intensity, 1);
        Do("wait 1.2");
        Assert.Equal(0f, Obj("Blast").GetComponent<Light>().intensity);
        Do("wait 0.4");
        Assert.Null(Obj("Blast"));
    }

    [Fact]
    public void P17_WheelsPropsAndRagdollsMove()
    {
        Play(4);
        Do("key T");
        // Over one frame, the rotor turns 2 degrees about z, the wheel turns, and the ragdoll
        // torso moves forward in z.
        Quaternion rotor = Obj("Rotor").transform.rotation, wheel = Obj("Wheel").transform.rotation;
        Vector3 torso = Obj("RagdollTorso").transform.position;
        Do("frames 1");
        Assert.Equal(2f, Obj("Rotor").transform.eulerAngles.z - (rotor.eulerAngles.z), 3);
        Assert.NotEqual(wheel, Obj("Wheel").transform.rotation);
        Assert.True(Obj("RagdollTorso").transform.position.z > torso.z);
    }

    [Fact]
    public void P17_ObjectsFaceThePlayerOrTakeThePlaceForItsPosition()
    {
        Play(1);
        Do("frames 1");
        // The civilian turns its forward axis to the player. Cover takes the
        // PlaceObjectAccordinToPlayerPos position chosen by the player's asigned_Position.
        GameObject civilian = Obj("Civilian");
        Vector3 toPlayer = Player.transform.position - civilian.transform.position;
        Assert.True(Vector3.Distance(toPlayer / toPlayer.magnitude, civilian.transform.TransformDirection(new Vector3(0f, 0f, 1f))) < 0.001f);
        Vector3 place = Get<PlaceObjectAccordinToPlayerPos>().position[Get<GameController>().asigned_Position];
        Assert.Equal(place, Obj("Cover").transform.position);
    }

    [Fact]
    public void P17_HitsAreLoggedAndTheTestRigMovesAndAnimates()
    {
        Play(1);
        Do("key T");
        // Waits for a tower shot so that a SimpleBullet exists to hit the barrel. The barrel hit
        // and the tower's particle collision must both be logged.
        Until(() => Count("SimpleBullet(Clone)") > 0, 8f);
        Do("hit SimpleBullet(Clone) Barrel");
        Assert.True(Logged("bullet hit barrel"));
        Do("particle Tower(Clone)");
        Assert.True(Logged("Collision!"));
        float z = Obj("TestSoldier").transform.position.z;
        // "hold UpArrow 30" must move the test soldier 3 units along z, and V sets its animator
        // index to 4.
        Do("hold UpArrow 30");
        Assert.Equal(z + 3f, Obj("TestSoldier").transform.position.z, 3);
        Do("key V");
        Assert.Equal(4, Obj("TestSoldier").GetComponent<Animator>().GetInteger("index"));
    }

    [Fact]
    public void P18_ControllerAndShootFireAtThePlayerInRange()
    {
        Play(1);
        GameObject soldier = Obj("OldSoldier");
        Do("key T");
        // The old soldier is not shooting before the tap. Within 8 seconds it starts, and its
        // AnimIndex goes to 2 within 1.1 seconds.
        Assert.False(soldier.GetComponent<Controller>().shoot);
        Until(() => soldier.GetComponent<Controller>().shoot, 8f);
        Until(() => soldier.GetComponent<Animator>().GetInteger("AnimIndex") == 2, 1.1f);
        Vector3 gun = Obj("OldSoldier").GetComponent<Controller>().SpawnBullet.position;
        // Exactly two AverageBullets lie within 1 unit of its SpawnBullet point, and AnimIndex
        // then reaches 3 within 2.1 seconds.
        Assert.Equal(2, Engine.Objects.Count(go => go.name == "AverageBullet(Clone)" && Vector3.Distance(go.transform.position, gun) < 1f));
        Until(() => soldier.GetComponent<Animator>().GetInteger("AnimIndex") == 3, 2.1f);
        // The scout must end exactly on its Target, at distance 0, within 8 seconds.
        Until(() => Vector3.Distance(Obj("Scout").transform.position, Obj("Scout").GetComponent<MoveToWards>().Target.position) == 0f, 8f);
    }
}
