/*
 * Drives the game scripts through the example's scenes. Each test loads a scene with a fixed seed
 * and no input, steps 1/60 s frames, then sets input or script fields directly and checks
 * positions, fields, texts and the active build index. Helpers press a button for one frame, turn
 * seconds into frame counts, copy prefabs and look up objects by name. Several tests place the
 * player and enemies so that particular spheres overlap, and derive the expected damage, knockback
 * and points from the values Scenes sets.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test builds its scene with the example's builders and runs it with the stand-in's frames and
/// input, as the program does. The engine is one static world, so the tests run one at a time.
/// </summary>
public class GameTests
{
    const string EnemyPrefab = "Prefabs/New Prefabs/Enemy";
    const string ArmPrefab = "Prefabs/ArmTest";

    /// <summary>
    /// The static constructor registers the scenes and prefabs once, before any test loads them.
    /// </summary>
    static GameTests()
    {
        Scenes.Register();
    }

    static void Load(int buildIndex)
    {
        // Seed 1 makes spawn positions and rolled part stats the same on every run.
        UnityEngine.Random.InitState(1);
        Hold(null);
        SceneManager.LoadScene(buildIndex);
        // The load stays pending until this Step, which applies it first, builds the scene and
        // runs Start on its scripts.
        Step();
    }

    static void Step()
    {
        Engine.Step(1f / 60);
    }

    static void Run(float seconds)
    {
        // Runs Math.Round(seconds * 60) frames; for example, 2.8 s gives 168 frames and 0.35 s
        // gives 21.
        for (int i = 0; i < Math.Round(seconds * 60); i++)
            Step();
    }

    static void Hold(string button, string axis = "Vertical", float value = 0)
    {
        // Input.Set also clears the previous-frame buttons, so the held button counts as pressed
        // down on the next frame, and every other axis reads 0.
        Input.Set(button == null ? new string[0] : new[] { button }, new Dictionary<string, float> { [axis] = value });
    }

    static void Swing(string axis = "Vertical", float value = 0)
    {
        // Fire3 is held for one frame, then released with the axes at 0, so each Swing is a fresh
        // press.
        Hold("Fire3", axis, value);
        Step();
        Hold(null);
    }

    /// <summary>
    /// GameObject.Find sees only active objects. A missing name gives null, and GetComponent on it
    /// then throws a NullReferenceException.
    /// </summary>
    static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    static Player_Status Player() => Find<Player_Status>("Player");

    static int Scene() => SceneManager.GetActiveScene().buildIndex;

    /// <summary>
    /// A destroyed object leaves the scene list at the end of its frame, so this is how the tests
    /// observe a Destroy.
    /// </summary>
    static bool InScene(GameObject obj) => SceneManager.GetActiveScene().GetRootGameObjects().Contains(obj);

    static List<GameObject> Enemies() => SceneManager.GetActiveScene().GetRootGameObjects().Where(o => o.name == "Enemy(Clone)").ToList();

    /// <summary>
    /// Copies are named with "(Clone)" and placed at y 1.5, the player's height.
    /// </summary>
    static GameObject Spawn(string prefab, float x, float z) =>
        (GameObject)UnityEngine.Object.Instantiate(Resources.Load(prefab, typeof(GameObject)), new Vector3(x, 1.5f, z), Quaternion.identity);

    static void StopSpawning()
    {
        // SpawnerStopsAtItsCap shows that 75 is the count at which no more enemies come.
        Find<EnemySpawn>("Spawner").curenm = 75;
    }

    /// <summary>
    /// An enemy standing still in reach of the down hitbox, not touching the player.
    /// </summary>
    static GameObject Target()
    {
        // The down hitbox is at z -1.5, which is 1.0 from this enemy's body and within the 1 + 0.5
        // the two spheres need. The body and the player are 2.5 apart against a reach of 1.0.
        var enemy = Spawn(EnemyPrefab, 0, -2.5f);
        enemy.GetComponent<enemy_Movement>().speed = 0;
        Step();
        return enemy;
    }

    [Fact]
    public void LoaderOpensTheMenuOnceThreeSecondsHavePassed()
    {
        // Time.time is static and carries over between tests, so it is reset before the timing is
        // checked.
        Time.time = 0;
        Load(0);
        Run(2.8f);
        Assert.Equal(0, Scene());
        // After 2.8 s plus the Load frame, the loader is still showing. Another 0.3 s passes the
        // three-second mark.
        Run(0.3f);
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void MenuButtonsOpenTheirScenesAndQuit()
    {
        var buttons = new (Action<ButtonManager> click, int scene)[] { (m => m.StartGame(), 2), (m => m.OpenCredits(), 3), (m => m.ToGame(), 4), (m => m.ToMenu(), 1) };
        foreach (var (click, scene) in buttons)
        {
            // Each button starts from a fresh menu, and the Step after the click applies the load
            // that the click asked for.
            Load(1);
            click(Find<ButtonManager>("Menu"));
            Step();
            Assert.Equal(scene, Scene());
        }
        Find<ButtonManager>("Menu").ExitGame();
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void IntroShowsItsPanelsThenLoadsTheGame()
    {
        Load(2);
        var first = GameObject.Find("Panel1");
        Assert.True(first.transform.GetChild(0).gameObject.activeSelf);
        // 7.1 s is 426 frames. After them, Panel2's text shows and Panel1 has lost its text and
        // its ChangeScene, while the scene is still 2.
        Run(7.1f);
        Assert.True(GameObject.Find("Panel2").transform.GetChild(0).gameObject.activeSelf);
        Assert.False(first.transform.GetChild(0).gameObject.activeSelf);
        Assert.Null(first.GetComponent<ChangeScene>());
        Assert.Equal(2, Scene());
        Run(7);
        Assert.Equal(4, Scene());
    }

    [Fact]
    public void OutroShowsItsTextThenReturnsToTheMenu()
    {
        Load(6);
        var text = GameObject.Find("Outro").transform.GetChild(0).gameObject;
        Assert.True(text.activeSelf);
        // The outro stays on scene 6 through 6.9 s and reaches the menu by about 7.1 s.
        Run(6.9f);
        Assert.Equal(6, Scene());
        Run(0.2f);
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void PlayerWalksSprintsAndDrainsStamina()
    {
        Load(4);
        var player = GameObject.Find("Player").transform;
        // With Vertical at 1, the player moves 0.2 on z in one frame, so speed is applied per
        // frame, not per second.
        Hold(null, "Vertical", 1);
        Step();
        Assert.Equal(0.2f, player.position.z, 3);
        // Holding Fire1 doubles the step, so 60 frames of 0.4 to the left end at x -24.
        Hold("Fire1", "Horizontal", -1);
        Run(1);
        Assert.Equal(-0.4f * 60, player.position.x, 3);
        var stamina = Find<stamina>("Player");
        Assert.Equal(2, stamina.stamin, 1);
        // Exactly one texture is drawn in the frame. Its width is stamin / 5 of 1920 divided by
        // 7.8, so 2 stamina gives about 98.5.
        var bar = GUI.drawn.Single();
        Assert.Equal(stamina.stamin / 5 * Screen.width / 7.8f, bar.position.width, 3);
        Assert.Equal(Color.yellow, bar.image.GetPixel(0, 0));
    }

    [Fact]
    public void StaminaRefillsOnlyWithFire1Released()
    {
        Load(4);
        var stamina = Find<stamina>("Player");
        stamina.stamin = 2;
        // Without Fire1, one second raises stamina by about 1, from 2 to 3. With Fire1 held,
        // stamina stays at 0.
        Run(1);
        Assert.Equal(3, stamina.stamin, 1);
        stamina.stamin = 0;
        Hold("Fire1");
        Run(1);
        Assert.Equal(0, stamina.stamin);
    }

    [Fact]
    public void CameraClosesTenPercentOfTheGapToItsOffset()
    {
        Load(4);
        var camera = GameObject.Find("Camera").transform;
        // The player is moved 10 on x, and one frame brings the camera 10% of that gap, to x 1.
        GameObject.Find("Player").transform.position = new Vector3(10, 1.5f, 0);
        Step();
        Assert.Equal(1, camera.position.x, 3);
        // After 3 s the camera has settled at the player's (10, 1.5, 0) plus the offset (0, 10,
        // -10).
        Run(3);
        Assert.Equal(10, camera.position.x, 2);
        Assert.Equal(11.5f, camera.position.y, 2);
        Assert.Equal(-10, camera.position.z, 2);
    }

    [Fact]
    public void Fire3OpensTheHitboxOfItsDirectionForAMoment()
    {
        Load(4);
        var player = GameObject.Find("Player").transform;
        // Children 5 to 8 are HitRight, HitLeft, HitDown and HitUp. With no axis set, a swing
        // opens HitDown, just as Vertical -1 does.
        foreach (var (axis, value, child) in new[] { ("Horizontal", 1, 5), ("Horizontal", -1, 6), ("Vertical", -1, 7), ("Vertical", 1, 8), ("Vertical", 0, 7) })
        {
            Swing(axis, value);
            for (int i = 5; i <= 8; i++)
                Assert.Equal(i == child, player.GetChild(i).gameObject.activeSelf);
            // 21 frames later, the opened hitbox is closed again.
            Run(0.35f);
            Assert.False(player.GetChild(child).gameObject.activeSelf);
        }
    }

    [Fact]
    public void SpawnerSpawnsAnEnemyASecondInTheMap()
    {
        Load(4);
        // 216 frames after the load there are three enemies, matching the spawner's count, all
        // inside x -63 to 128 and z -55 to 38.
        Run(3.6f);
        var enemies = Enemies();
        Assert.Equal(3, enemies.Count);
        Assert.Equal(3, Find<EnemySpawn>("Spawner").curenm);
        Assert.All(enemies, e => Assert.InRange(e.transform.position.x, -63, 128));
        Assert.All(enemies, e => Assert.InRange(e.transform.position.z, -55, 38));
    }

    [Fact]
    public void SpawnerStopsAtItsCap()
    {
        Load(4);
        // Starting from 74, one more enemy comes, and the count stops at 75.
        Find<EnemySpawn>("Spawner").curenm = 74;
        Run(4);
        Assert.Single(Enemies());
        Assert.Equal(75, Find<EnemySpawn>("Spawner").curenm);
    }

    [Fact]
    public void EnemiesPatrolThenChaseAndTheBossWaits()
    {
        Load(4);
        StopSpawning();
        // At (50, 20) the enemy is far beyond its 8.5 touching range of the player, and in this
        // first second it moves 4 units on its own.
        var enemy = Spawn(EnemyPrefab, 50, 20).transform;
        Step();
        var start = enemy.position;
        Run(1);
        Assert.Equal(4, (enemy.position - start).magnitude, 1);
        var player = GameObject.Find("Player").transform;
        var boss = GameObject.Find("Boss").transform;
        Assert.Equal(new Vector3(66, 1.5f, -107), boss.position);
        // Placed 6 units away, the enemy closes 2 units in 0.5 s, leaving a gap of 4.
        player.position = enemy.position + new Vector3(6, 0, 0);
        Run(0.5f);
        Assert.Equal(4, (player.position - enemy.position).magnitude, 0.2);
        // The boss has stayed at its start. With the player 8 units away, it closes to 6 in 0.5 s.
        player.position = boss.position + new Vector3(0, 0, 8);
        Run(0.5f);
        Assert.Equal(6, (player.position - boss.position).magnitude, 0.2);
    }

    [Fact]
    public void WeaponHitsKnockBackAndKillEnemiesForPoints()
    {
        Load(4);
        StopSpawning();
        var status = Player();
        var enemy = Target();
        var body = enemy.transform.GetChild(0);
        var life = body.GetComponent<attacked>();
        float start = life.LifePoints;
        // One swing with the scene's attack values of 1 and 1 removes 2 life points, pushes the
        // enemy away and makes its body collider solid. 1.6 s later the body is a trigger again.
        Swing();
        Assert.Equal(start - 2, life.LifePoints);
        Assert.True(enemy.GetComponent<Rigidbody>().velocity.sqrMagnitude > 0);
        Assert.False(body.GetComponent<Collider>().isTrigger);
        Run(1.6f);
        Assert.True(body.GetComponent<Collider>().isTrigger);
        // The knockback moved the enemy, so it is put back in reach. attackLeft 20 makes the next
        // hit lethal, and the extra Step lets the destroy finish.
        enemy.transform.position = new Vector3(0, 1.5f, -2.5f);
        status.attackLeft = 20;
        Swing();
        Step();
        // The points gained equal the enemy's starting life, the spawner's count drops from 75 to
        // 74, and the player's hp stays at 30.
        Assert.Equal(start, status.points);
        Assert.Equal(74, Find<EnemySpawn>("Spawner").curenm);
        Assert.False(InScene(enemy));
        Assert.Equal(30, status.hp);
    }

    [Fact]
    public void AHitEnemyIsImmuneForASecondAndAHalf()
    {
        Load(4);
        StopSpawning();
        var life = Target().transform.GetChild(0).GetComponent<attacked>();
        // The second swing comes while the body is solid, and two solid spheres never trigger, so
        // life stays where the first hit left it.
        Swing();
        float afterHit = life.LifePoints;
        Run(0.5f);
        Swing();
        Run(0.5f);
        Assert.Equal(afterHit, life.LifePoints);
    }

    /// <summary>
    /// Sets the arm health and runs a frame so that raised arms show. It then overlaps the player
    /// with an enemy's trigger or the boss's. The final Step gives the first overlap and its
    /// OnTriggerEnter.
    /// </summary>
    static Player_Status Touched(bool byBoss, float hpLeftarm, float hpRightarm)
    {
        Load(4);
        StopSpawning();
        var status = Player();
        status.hpLeftarm = hpLeftarm;
        status.hpRightarm = hpRightarm;
        Step();
        if (byBoss)
            status.transform.position = GameObject.Find("Boss").transform.position;
        else
            Spawn(EnemyPrefab, 0, 0);
        Step();
        return status;
    }

    [Fact]
    public void EnemiesAndTheBossHurtARaisedArmOrTheBody()
    {
        // With no arms, an enemy costs 5 hp and knocks the player back at 8 on x. With both arms
        // at 10, the left arm loses 4 and hp loses 1. With only the right arm, that arm loses 4.
        // The boss costs 10 hp and pushes at 10, or costs a left arm of 20 its 12 and hp 1.
        var hurt = Touched(false, 0, 0);
        Assert.Equal((25f, 8f), (hurt.hp, Math.Abs(hurt.rb.velocity.x)));
        hurt = Touched(false, 10, 10);
        Assert.Equal((29f, 6f, 10f), (hurt.hp, hurt.hpLeftarm, hurt.hpRightarm));
        hurt = Touched(false, 0, 10);
        Assert.Equal((29f, 6f), (hurt.hp, hurt.hpRightarm));
        hurt = Touched(true, 0, 0);
        Assert.Equal((20f, 10f), (hurt.hp, Math.Abs(hurt.rb.velocity.x)));
        hurt = Touched(true, 20, 0);
        Assert.Equal((29f, 8f), (hurt.hp, hurt.hpLeftarm));
    }

    [Fact]
    public void DroppedArmsRollScatterAndArePickedUpAfterTwoSeconds()
    {
        Load(4);
        StopSpawning();
        var status = Player();
        // The arm is spawned on the player's x and z. Its first frame rolls attack 1 to 4 and hp 5
        // to 29, and throws it at more than 10 units a second.
        var arm = Spawn(ArmPrefab, 0, 0);
        Step();
        var stats = arm.GetComponent<arm_stats>();
        Assert.InRange(stats.attackValue, 1, 4);
        Assert.InRange(stats.hpValue, 5, 29);
        Assert.True(arm.GetComponent<Rigidbody>().velocity.sqrMagnitude > 100);
        arm.GetComponent<Rigidbody>().velocity = Vector3.zero;
        arm.transform.position = status.transform.position;
        // Stopped on the player, the arm is still there after about 1.8 s and taken by 2.1 s,
        // going into the empty right slot first.
        Run(1.8f);
        Assert.True(InScene(arm));
        Run(0.3f);
        Assert.False(InScene(arm));
        Assert.Equal((stats.attackValue, stats.hpValue), (status.attackRight, status.hpRightarm));
    }

    static GameObject Pick(string bodypart, float attack, float hp)
    {
        var part = Spawn(ArmPrefab, 0, 0);
        // This first frame runs the part's Start, so the stats set after it overwrite whatever it
        // rolled.
        Step();
        var stats = part.GetComponent<arm_stats>();
        (stats.bodypart, stats.attackValue, stats.hpValue) = (bodypart, attack, hp);
        part.GetComponent<Rigidbody>().velocity = Vector3.zero;
        part.transform.position = GameObject.Find("Player").transform.position;
        // 2.1 s is past the two seconds that must pass before a part can be taken.
        Run(2.1f);
        return part;
    }

    [Fact]
    public void PickedPartsFillSlotsReplaceWeakerOnesAndHealUpTo30()
    {
        Load(4);
        StopSpawning();
        var status = Player();
        status.hp = 20;
        // Each pick goes as follows. The first arm fills the empty right slot and raises hp from
        // 20 to 25. With hp at 28, the next arm replaces the left arm's attack of 1, and hp stops
        // at 30. Attack 4 then replaces the left arm's 2. Attack 3 with hp 11 replaces the right
        // arm's 3 and 10. An arm with attack 4 and hp 5 is left lying.
        Pick("arm", 3, 10);
        Assert.Equal((3f, 10f, 25f), (status.attackRight, status.hpRightarm, status.hp));
        (status.hp, status.hpLeftarm) = (28, 20);
        Pick("arm", 2, 12);
        Assert.Equal((2f, 12f, 30f), (status.attackLeft, status.hpLeftarm, status.hp));
        Pick("arm", 4, 12);
        Assert.Equal((4f, 12f), (status.attackLeft, status.hpLeftarm));
        Pick("arm", 3, 11);
        Assert.Equal((3f, 11f, 4f), (status.attackRight, status.hpRightarm, status.attackLeft));
        Assert.True(InScene(Pick("arm", 4, 5)));
        Assert.Equal((4f, 3f), (status.attackLeft, status.attackRight));
        // A body part is taken while hpBody is 9, and hpBody then holds 10. A second body part
        // with 10 is left lying.
        status.hpBody = 9;
        Assert.False(InScene(Pick("body", 1, 10)));
        Assert.Equal(10, status.hpBody);
        Assert.True(InScene(Pick("body", 1, 10)));
    }

    [Fact]
    public void ArmsShowWithHealthAndTheGameEndsAtZeroHp()
    {
        Load(4);
        var status = Player();
        // The right arm starts hidden with no health. 10 health shows it after one frame, and hp 0
        // loads GameOver, index 5, within one Step.
        Assert.False(status.ra.activeSelf);
        status.hpRightarm = 10;
        Step();
        Assert.True(status.ra.activeSelf);
        Assert.False(status.la.activeSelf);
        status.hp = 0;
        Step();
        Assert.Equal(5, Scene());
    }

    [Fact]
    public void AnArmIsHiddenAgainAtZeroHealth()
    {
        Load(4);
        var status = Player();
        status.hpLeftarm = 10;
        Step();
        // Dropping the health back to 0 hides the arm and clears the lat flag.
        status.hpLeftarm = 0;
        Step();
        Assert.False(status.la.activeSelf);
        Assert.False(status.lat);
    }

    [Fact]
    public void HudTextsFollowThePlayer()
    {
        Load(4);
        var status = Player();
        (status.hp, status.hpLeftarm, status.hpRightarm, status.attackLeft, status.attackRight, status.points) = (21, 3, 7, 2, 3, 24);
        Step();
        var texts = new[] { "HP", "LeftArmHP", "RightArmHP", "Attack", "Points", "BossLocked" }.Select(Find<Text>).ToList();
        Assert.Equal(new[] { "21", "3", "7", "5", "24", "boss locked" }, texts.Select(t => t.text));
        status.points = 25;
        Step();
        Assert.Equal(("boss ready", Color.green), (texts[5].text, texts[5].color));
    }

    [Fact]
    public void TheDoorOpensAt25Points()
    {
        Load(4);
        // At 24 points the door stays. At 25 it is destroyed by the end of the next frame, after
        // which Find gives null.
        Player().points = 24;
        Step();
        Assert.NotNull(GameObject.Find("Door"));
        Player().points = 25;
        Step();
        Assert.Null(GameObject.Find("Door"));
    }

    [Fact]
    public void TheBossTakesHeavyHitsSpawnsAtHalfLifeAndEndsTheGame()
    {
        Load(4);
        StopSpawning();
        var status = Player();
        var boss = Find<bossattack>("BossBody");
        GameObject.Find("Boss").GetComponent<enemy_Movement>().speed = 0;
        // The player stands 3 units from the stopped boss on z. The down hitbox at z -105.5 is
        // then 1.5 from the boss body, inside the 1 + 1.5 the two spheres need.
        status.transform.position = new Vector3(66, 1.5f, -104);
        Swing();
        // A swing with attack values of 1 and 1 costs the boss 101.
        Assert.Equal(300 - 101, boss.LifePoints);
        // These 21 frames close the hitbox so that the next Swing opens it again. Within 2.1 s of
        // that swing, one enemy appears near the boss, at x 35 to 98 and z -117 to -97.
        Run(0.35f);
        Swing();
        Run(2.1f);
        var spawned = Enemies();
        Assert.Single(spawned);
        Assert.InRange(spawned[0].transform.position.x, 35, 98);
        Assert.InRange(spawned[0].transform.position.z, -117, -97);
        // Attack 100 finishes the boss, giving 1000 points and the Outro scene, index 6.
        status.attackLeft = 100;
        Swing();
        Step();
        Assert.Equal(1000, status.points);
        Assert.Equal(6, Scene());
    }

    [Fact]
    public void DroppedArmsSpin90DegreesASecond()
    {
        Load(4);
        var arm = Spawn(ArmPrefab, 20, 20);
        // 120 frames at 90 degrees a second give 180 on y. A precision of 0 compares the values
        // rounded to whole degrees.
        Run(2);
        Assert.Equal(180, arm.transform.eulerAngles.y, 0);
    }

    [Fact]
    public void AWeaponHitboxTouchingAnEnemyBodyLogsHit()
    {
        Load(4);
        StopSpawning();
        Target();
        var log = new StringWriter();
        // Console output is redirected, so Debug.Log lines land in the writer, and one line must
        // read exactly HIT.
        Console.SetOut(log);
        Swing();
        Assert.Contains("HIT", log.ToString().Split(Environment.NewLine));
    }
}
