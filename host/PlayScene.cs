/*
 * Builds the SniperWarfare scene in one pass. Camera, GameData with the level table, and
 * ScoreManager come first, then the player, bullet and enemy objects passed to Prefab, and the
 * spawn and target points. The HUD is wired into UiController, then come the civilian and a
 * GameController given the prefabs, spot arrays and matching assignment arrays. Helicopter, effect
 * and test objects follow, and last two older enemies that walk the patrol targets.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Build;

/// <summary>
/// The SniperWarfare scene: the level table, the game and HUD controllers, the prefabs of the player,
/// each enemy kind, bullets and the missile, and every other play script where its code expects it,
/// but the older generators, which repeat GameController's waves.
/// </summary>
public static class PlayScene
{
    public static void Build()
    {
        // The camera is tagged MainCamera, and its color correction gets a placeholder ramp
        // texture.
        Add<ColorCorrectionEffect>(Make("MainCamera", null, true, "MainCamera")).textureRamp = new Texture { name = "Ramp" };
        Sound("ClickSound");
        LevelTable(Add<GameData>(Make("GameData")));
        Add<ScoreManager>(Make("ScoreManager"));

        // Prefabs.
        GameObject player = Make("Player", null, true, "Player");
        Add<HealthManager>(player);
        // Commands.PlayerGun looks up the player's gun by the name Gun, so the particle command
        // depends on this child.
        Add<partColl>(Make("Gun", player));
        // Each bullet object is tagged with its own name, and the Rigidbody is what the enemy
        // controllers are given as Bullet.
        Rigidbody simpleBullet = Bullet("SimpleBullet");
        Rigidbody averageBullet = Bullet("AverageBullet");
        // Sixteen targets along z 50, spaced 4 apart: x is -30 + 4i, from -30 at i 0 to 30 at i
        // 15.
        Transform[] patrolTargets = Points("PatrolTargets", null, Enumerable.Range(0, 16).Select(i => new Vector3(-30f + 4f * i, 0f, 50f)).ToArray());
        Transform[] vehicleTargets = Points("VehicleTargets", null, new Vector3(-10f, 0f, 70f), new Vector3(10f, 0f, 70f), new Vector3(0f, 0f, 75f));
        GameObject tower = Tower(simpleBullet);
        GameObject patrol = Soldier("Patrol", averageBullet, patrolTargets);
        // The patrol prefab is the plain soldier plus AgileEnemy.
        Add<AgileEnemy>(patrol);
        GameObject parachutist = Parachutist(averageBullet, patrolTargets);
        GameObject vehicle = Vehicle(vehicleTargets);
        GameObject missile = Prefab(Make("Missile", null, true, "Missile"));
        Add<SelfDestruct>(missile);
        Prefab(player);

        // Positions.
        Transform[] playerPositions = Points("PlayerPositions", null, new Vector3(0f, 60f, -60f), new Vector3(40f, 60f, -60f), new Vector3(-40f, 60f, -60f));
        // The middle spot keeps rotation 0, and the side spots at x 40 and -40 are turned 330 and
        // 30 degrees about y.
        playerPositions[1].eulerAngles = new Vector3(0f, 330f, 0f);
        playerPositions[2].eulerAngles = new Vector3(0f, 30f, 0f);
        // Four tower spots; assignedPos_Tower below is sized to match.
        Transform[] towerSpots = Points("TowerPositions", null, new Vector3(-30f, 0f, 60f), new Vector3(30f, 0f, 60f), new Vector3(-60f, 0f, 40f), new Vector3(60f, 0f, 40f));
        Transform[] patrolSpots = Points("PatrolPositions", null, new Vector3(-20f, 0f, 80f), new Vector3(0f, 0f, 90f), new Vector3(20f, 0f, 80f));
        Transform[] parachuteSpots = Points("ParachutePositions", null, new Vector3(-15f, 80f, 50f), new Vector3(0f, 80f, 60f), new Vector3(15f, 80f, 50f));
        Transform[] vehicleSpots = Points("VehiclePositions", null, new Vector3(-50f, 0f, 100f), new Vector3(50f, 0f, 100f));

        // HUD and screens.
        GameObject canvas = Make("Canvas");
        GameObject inGameUi = Make("InGameUi", canvas);
        var ui = Add<UiController>(Make("UiController", canvas));
        ui.cliplimit = 10;
        ui.InGameUi = inGameUi;
        ui.PlyrHlthObj = Make("PlyrHlthObj", inGameUi);
        ui.PlayerHealthBar = Widget("PlayerHealthBar", ui.PlyrHlthObj);
        ui.PlayerhealthText = Widget("PlayerhealthText", ui.PlyrHlthObj);
        ui.CvlHlthObj = Make("CvlHlthObj", inGameUi);
        ui.CivilianHealthBar = Widget("CivilianHealthBar", ui.CvlHlthObj);
        ui.civilianHealthText = Widget("civilianHealthText", ui.CvlHlthObj);
        ui.LevelFinishedScreen = Make("LevelFinishedScreen", canvas);
        ui.LevelFinishedCoinsText = Widget("LevelFinishedCoinsText", ui.LevelFinishedScreen);
        ui.LevelFinishedEnemiesText = Widget("LevelFinishedEnemiesText", ui.LevelFinishedScreen);
        ui.GameOverScreen = Make("GameOverScreen", canvas);
        ui.game_over_coinsText = Widget("game_over_coinsText", ui.GameOverScreen);
        // PauseScreen starts hidden, while the finished, game-over and popup objects are made
        // active.
        ui.PauseScreen = Make("PauseScreen", canvas, false);
        ui.RateUsPop = Widget("RateUsPop", canvas);
        ui.Health_Popup = Widget("Health_Popup", canvas);
        ui.splash = Widget("splash", canvas);
        ui.BloodEffect = Widget("BloodEffect", canvas, false);
        // AS_camera is at the root and starts inactive.
        ui.AS_camera = Make("AS_camera", null, false);
        ui.RadarCam = Make("RadarCam");
        var radar = Add<Radar>(ui.RadarCam);
        radar.radarBG = new Texture { name = "RadarBG" };
        // Only objects tagged Enemy get a radar blip. The tower, the soldiers and the vehicle's
        // Commando carry that tag; the vehicle itself does not.
        radar.RadaObjects = new[] { new Radar.RComp { OnRadar = new Texture { name = "EnemyBlip" }, TagName = "Enemy" } };
        // Fill runs after the wiring above, so only UiController's remaining empty fields get
        // placeholders, made under InGameUi.
        Fill(ui, inGameUi);

        GameObject civilian = Make("Civilian", new Vector3(5f, 0f, 30f), null, "Civilian");
        Add<CivilianHealth>(civilian);
        Add<Look>(civilian);

        var game = Add<GameController>(Make("GameController"));
        game.Player = player;
        game.possiblePlayerPosition = playerPositions;
        game.Civilian = civilian;
        game.InGameUi = inGameUi;
        game.InstructionScreen = Make("InstructionScreen", canvas);
        game.EnemyTower = tower;
        game.EnemyPatrol = patrol;
        game.EnemyParachute = parachutist;
        game.EnemyVehicle = vehicle;
        game.AvailablePositionsForTower = towerSpots;
        game.AvailablePositionsForPatrol = patrolSpots;
        game.AvailablePositionsForParachute = parachuteSpots;
        game.AvailablePositionsForVehicle = vehicleSpots;
        // The patrol assignment array has one slot per patrol target (16) and the tower one has
        // one per tower spot (4). The patrol, parachute and vehicle spawn spots number 3, 3 and 2.
        game.assignedPosition = new int[patrolTargets.Length];
        game.assignedPos_Tower = new int[towerSpots.Length];
        game.time = 300;
        // GameController's remaining empty fields get placeholders under InstructionScreen.
        Fill(game, game.InstructionScreen);

        // Helicopter, effects and the test rig.
        var helicopter = Add<helicopterController>(Make("Helicopter", new Vector3(0f, 40f, -10f)));
        helicopter.missile = missile;
        // Local to the helicopter at (0, 40, -10), so the spawner sits at (0, 38, -10) while the
        // helicopter is unrotated and unscaled.
        helicopter.SpawnerMissile = Make("SpawnerMissile", new Vector3(0f, -2f, 0f), helicopter.gameObject).transform;
        Add<rotate>(Make("Rotor", new Vector3(0f, 2f, 0f), helicopter.gameObject));
        GameObject blast = Make("Blast", new Vector3(-5f, 0f, 45f));
        var light = Add<Light>(blast);
        light.intensity = 2f;
        // The light control is handed the blast's own Light, set to intensity 2 above.
        Add<csLightControl>(blast)._lihgt = light;
        Add<DestroyTextMesh>(blast);
        var ragdoll = Add<RagdollForce>(Make("Ragdoll", new Vector3(8f, 0f, 45f)));
        ragdoll.startingVelocity = new Vector3(0f, 1f, 2f);
        // The ragdoll's two bodies are its children, with the head 1 above the torso.
        Add<Rigidbody>(Make("RagdollTorso", ragdoll.gameObject));
        Add<Rigidbody>(Make("RagdollHead", new Vector3(0f, 1f, 0f), ragdoll.gameObject));
        Add<checkObjectposition>(Make("Barrel", new Vector3(-8f, 0f, 40f), null, "Barrel"));
        // Each cover point is a player spot moved 1 down and 2 forward: (0, 60, -60) gives (0, 59,
        // -58).
        Add<PlaceObjectAccordinToPlayerPos>(Make("Cover")).position = playerPositions.Select(p => p.position + new Vector3(0f, -1f, 2f)).ToArray();
        GameObject testSoldier = Make("TestSoldier", new Vector3(0f, 0f, 20f));
        Add<Animator>(testSoldier);
        Add<AnimationTesting>(testSoldier);
        Add<SimpleController>(testSoldier);

        // The older enemy scripts.
        GameObject oldSoldier = Make("OldSoldier", new Vector3(-25f, 0f, 85f));
        // These older enemies share the patrol targets and averageBullet with the prefab soldiers
        // but are placed in the scene directly, not through Prefab.
        Add<NavMeshAgent>(oldSoldier).speed = 10f;
        Add<MoveToWardsPlayer>(oldSoldier).target_Points = patrolTargets;
        Add<Animator>(oldSoldier);
        var controller = Add<Controller>(oldSoldier);
        controller.Bullet = averageBullet;
        controller.SpawnBullet = Make("SpawnBullet", new Vector3(0f, 1.5f, 1f), oldSoldier).transform;
        controller.particle = Add<ParticleEmitter>(Make("Muzzle", new Vector3(0f, 1.5f, 1f), oldSoldier));
        // The gun script shares the controller's bullet and muzzle emitter.
        var shoot = Add<Shoot>(Make("Gun", new Vector3(0f, 1.5f, 0.5f), oldSoldier));
        shoot.Bullet = averageBullet;
        shoot.particle = controller.particle;
        GameObject scout = Make("Scout", new Vector3(25f, 0f, 85f));
        Add<NavMeshAgent>(scout).speed = 10f;
        Add<MoveToWards>(scout).target_Points = patrolTargets;
    }

    /// <summary>15 levels: a mix of enemy kinds, each count a multiple of the waves.</summary>
    static void LevelTable(GameData data)
    {
        // Each array holds 15 entries, one per level in order. Level 5, for example, has 4
        // patrols, 2 parachutists, 2 vehicles and no tower over 2 waves.
        data.Enemy_patrol = new[] { 2, 2, 2, 2, 4, 2, 2, 2, 2, 2, 3, 3, 3, 3, 3 };
        data.Enemy_parachute = new[] { 0, 1, 2, 0, 2, 2, 2, 2, 2, 2, 3, 3, 3, 3, 3 };
        data.Enemy_Vehicle = new[] { 0, 0, 0, 2, 2, 2, 2, 2, 2, 2, 3, 3, 3, 3, 3 };
        data.Enemy_Tower = new[] { 1, 1, 2, 2, 0, 2, 2, 2, 2, 2, 3, 3, 3, 3, 3 };
        data.Waves = new[] { 1, 1, 2, 2, 2, 2, 2, 2, 2, 2, 3, 3, 3, 3, 3 };
        // Rewards rise by 50 from 100: 100, 150, and so on up to 800 for the fifteenth level.
        data.levelReward = Enumerable.Range(0, 15).Select(i => 100 + 50 * i).ToArray();
        // Running totals of the rewards: 100, 250, 450, and 6750 for all fifteen.
        data.Cumulative_LR = Enumerable.Range(0, 15).Select(i => data.levelReward.Take(i + 1).Sum()).ToArray();
        // Integer division steps the rate every five levels: minimum 8, 9, 10 and maximum 12, 13,
        // 14.
        data.enemy_Min_fireRate_Per_Level = Enumerable.Range(0, 15).Select(i => 8 + i / 5).ToArray();
        data.enemy_Max_fireRate_Per_Level = Enumerable.Range(0, 15).Select(i => 12 + i / 5).ToArray();
    }

    static Rigidbody Bullet(string tag)
    {
        // Tagged with its own name, so SimpleBullet and AverageBullet can be told apart by tag.
        GameObject bullet = Prefab(Make(tag, null, true, tag));
        Add<BarrelBlast>(bullet);
        return Add<Rigidbody>(bullet);
    }

    static GameObject Tower(Rigidbody bullet)
    {
        GameObject tower = Make("Tower", null, true, "Enemy");
        Add<Animator>(tower);
        var controller = Add<EnemyTowerController>(tower);
        controller.Bullet = bullet;
        // Spawner and muzzle share a point 10 up and 1 forward on the tower.
        controller.spawnerBullet = Make("SpawnerBullet", new Vector3(0f, 10f, 1f), tower).transform;
        controller.particle = Add<ParticleEmitter>(Make("Muzzle", new Vector3(0f, 10f, 1f), tower));
        Add<DamageManager>(tower);
        return Prefab(tower);
    }

    static GameObject Soldier(string name, Rigidbody bullet, Transform[] targets)
    {
        GameObject soldier = Make(name, null, true, "Enemy");
        // Every soldier walks the given targets with a NavMeshAgent speed of 10.
        Add<NavMeshAgent>(soldier).speed = 10f;
        Add<MoveToWardsPlayer>(soldier).target_Points = targets;
        var controller = Add<enemyController>(soldier);
        controller.Bullet = bullet;
        controller.SpawnerBullet = Make("SpawnerBullet", new Vector3(0f, 1.5f, 1f), soldier).transform;
        controller.particle = Add<ParticleEmitter>(Make("Muzzle", new Vector3(0f, 1.5f, 1f), soldier));
        Add<Animator>(soldier);
        // DamageManager makes the soldier a target for the shoot command and counts it as a kill
        // when it dies.
        Add<DamageManager>(soldier);
        return Prefab(soldier);
    }

    /// <summary>A soldier whose ground parts stay off until it lands.</summary>
    static GameObject Parachutist(Rigidbody bullet, Transform[] targets)
    {
        GameObject soldier = Soldier("Parachutist", bullet, targets);
        // Soldier builds the full ground soldier; its movement and firing parts are then switched
        // off, and the Enemy component is added already switched off.
        soldier.GetComponent<NavMeshAgent>().enabled = false;
        soldier.GetComponent<MoveToWardsPlayer>().enabled = false;
        soldier.GetComponent<enemyController>().enabled = false;
        Add<Enemy>(soldier).enabled = false;
        var chute = Add<parashootEnemyController>(soldier);
        // The parachute sits 3 above the soldier, and the gun at (0.5, 1, 0).
        chute.pharachute = Make("Parachute", new Vector3(0f, 3f, 0f), soldier);
        chute.gun = Make("SoldierGun", new Vector3(0.5f, 1f, 0f), soldier);
        return Prefab(soldier);
    }

    static GameObject Vehicle(Transform[] targets)
    {
        GameObject vehicle = Make("Vehicle");
        Add<NavMeshAgent>(vehicle).speed = 10f;
        var controller = Add<vehicleController>(vehicle);
        controller.target_Points = targets;
        controller.wheels = new Rotating[4];
        for (int i = 0; i < 4; i++)
        {
            // Indexes 0 and 1 go on the left (x -1) and 2 and 3 on the right. Even indexes sit at
            // z -1.5 and odd ones at 1.5, all at height 0.5 and named Wheel.
            controller.wheels[i] = Add<Rotating>(Make("Wheel", new Vector3(i < 2 ? -1f : 1f, 0.5f, i % 2 == 0 ? -1.5f : 1.5f), vehicle));
            controller.wheels[i].offset = 10f;
        }
        // The vehicle object is untagged and has no DamageManager. Its Commando child carries
        // both, so the shoot command must target Commando.
        controller.Commando = Make("Commando", new Vector3(0f, 2f, 0f), vehicle, "Enemy");
        Add<DamageManager>(controller.Commando);
        return Prefab(vehicle);
    }
}
