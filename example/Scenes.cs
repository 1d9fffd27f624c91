/*
 * Registers a builder for each of the seven scenes under its build index and name, and two prefabs
 * under their Resources paths. Every object is made from GameObjects, sphere colliders, bodies and
 * the game's script components, with their fields set directly. Program and the tests call
 * Register once before any load. The engine runs a builder when its scene is applied, after the
 * previous scene's objects are removed. Add takes a parent, so the numbers in the builders are
 * offsets from that parent.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds the scenes and prefabs that the scripts load, as the editor holds them, with plain
/// Inspector values. Art is left out: a model part is an empty GameObject. The prefabs lie in
/// Assets/Resources/Prefabs/, where a built game loads them.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // Index 0 is the scene that Program loads first.
        SceneManager.Add(0, "Loader", () => Add("Loader").AddComponent<loader>());
        SceneManager.Add(1, "MainMenu", () => Add("Menu").AddComponent<ButtonManager>());
        SceneManager.Add(2, "Intro", Intro);
        SceneManager.Add(3, "Credits", () => Add("Credits").AddComponent<ButtonManager>());
        SceneManager.Add(4, "Game", Game);
        SceneManager.Add(5, "GameOver", () => Add("GameOver").AddComponent<ButtonManager>());
        SceneManager.Add(6, "Outro", Outro);
        // The prefabs are built now, while no scene is active. Register takes their objects out of
        // the scene list, so a scene load does not remove them and they stay out of root listings
        // until they are instantiated.
        Resources.Register("Prefabs/New Prefabs/Enemy", Enemy());
        Resources.Register("Prefabs/ArmTest", Arm());
    }

    static GameObject Add(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
    {
        var made = new GameObject(name);
        // The parent is set before localPosition, so x, y and z are offsets from the parent. For
        // example, LeftArm sits 0.6 to the left of the player.
        made.transform.parent = parent;
        made.transform.localPosition = new Vector3(x, y, z);
        return made;
    }

    static GameObject Label(string name, string text, Transform parent = null)
    {
        var label = Add(name, parent);
        label.AddComponent<Text>().text = text;
        return label;
    }

    static Collider Sphere(GameObject owner, float radius, bool isTrigger)
    {
        // The engine sends OnTriggerEnter only for two spheres under different roots, at least one
        // of them a trigger, whose centres are no farther apart than the sum of their radii.
        var sphere = owner.AddComponent<Collider>();
        sphere.radius = radius;
        sphere.isTrigger = isTrigger;
        return sphere;
    }

    static Rigidbody Body(GameObject owner)
    {
        var body = owner.AddComponent<Rigidbody>();
        // With drag 5, each 1/60 s frame scales the velocity by 1 - 5/60, about 0.917.
        body.drag = 5;
        return body;
    }

    static void Intro()
    {
        // Each story text is hidden until its panel's script shows it.
        var end = Add("Loading");
        end.SetActive(false);
        var second = Add("Panel2");
        var story = second.AddComponent<ChangeScene>();
        story.nexttext = Label("Text", "Story, part two", second.transform);
        story.nextscene = end;
        story.nextindex = true;
        story.nexttext.SetActive(false);
        second.SetActive(false);
        // The chain runs Panel1 to the inactive Panel2, then to the inactive Loading object. Only
        // Panel2 has nextindex set.
        var first = Add("Panel1").AddComponent<ChangeScene>();
        first.nexttext = Label("Text", "Story, part one", first.transform);
        first.nexttext.SetActive(false);
        first.nextscene = second;
    }

    static void Outro()
    {
        var end = Add("End");
        end.SetActive(false);
        // Its nextscene is the inactive End object built just above.
        var outro = Add("Outro").AddComponent<OutroChangeScene>();
        outro.nexttext = Label("Text", "The end", outro.transform);
        outro.nextscene = end;
        outro.nexttext.SetActive(false);
        outro.nextindex = true;
    }

    public static void Game()
    {
        // The player stands at y 1.5, the height that Spawn in the tests also uses. Its solid
        // sphere of 0.5 meets enemies only through their trigger spheres.
        var player = Add("Player", null, 0, 1.5f, 0);
        player.tag = "Player";
        Sphere(player, 0.5f, false);
        var status = player.AddComponent<Player_Status>();
        status.hp = 30;
        status.attackLeft = 1;
        status.attackRight = 1;
        status.rb = Body(player);
        // The child order is LeftArm, RightArm, Head, Torso, Legs, then the four hitboxes. This
        // makes the hitboxes children 5 to 8, which the tests index.
        status.la = Add("LeftArm", player.transform, -0.6f);
        status.ra = Add("RightArm", player.transform, 0.6f);
        Add("Head", player.transform, 0, 0.8f);
        Add("Torso", player.transform);
        Add("Legs", player.transform, 0, -0.8f);
        // Right, left, down and up, as player_attack opens them. They are solid, so that an enemy
        // body that attacked turns solid is immune to them until it is a trigger again.
        foreach (var (name, x, z) in new[] { ("HitRight", 1.5f, 0f), ("HitLeft", -1.5f, 0f), ("HitDown", 0f, -1.5f), ("HitUp", 0f, 1.5f) })
        {
            // Each hitbox has radius 1 and sits 1.5 from the player, so it reaches an enemy body
            // of radius 0.5 whose centre is within 1.5 of the hitbox's centre.
            var hitbox = Add(name, player.transform, x, 0, z);
            hitbox.tag = "weapon";
            Sphere(hitbox, 1, false);
            hitbox.AddComponent<makeDamga>();
            hitbox.SetActive(false);
        }
        var movement = player.AddComponent<Player_Movement>();
        movement.speed = 0.2f;
        movement.stamina = player.AddComponent<stamina>();
        // The movement and stamina components refer to each other through these two fields.
        movement.stamina.Player = movement;
        player.AddComponent<player_attack>();

        // The camera starts at an offset of (0, 10, -10) from the player's starting position.
        Add("Camera", null, 0, 11.5f, -10).AddComponent<GameCamera>().player = player.transform;
        Add("Spawner").AddComponent<EnemySpawn>();
        Add("Door", null, 66, 1.5f, -70).AddComponent<doorlock>().player = status;

        // The boss waits 37 units beyond the door on z.
        var boss = Add("Boss", null, 66, 1.5f, -107);
        Body(boss);
        boss.AddComponent<enemy_Movement>().isBoss = true;
        // This trigger of radius 10 touches the player from 10.5 units. The child BossBody has its
        // own 1.5 trigger and holds the 300 life points.
        Sphere(boss, 10, true);
        var bossBody = Add("BossBody", boss.transform);
        bossBody.tag = "EnemyBody";
        Sphere(bossBody, 1.5f, true);
        var bossAttack = bossBody.AddComponent<bossattack>();
        bossAttack.LifePoints = 300;
        bossAttack.Player = status;

        // Each HUD label's script holds the player status. BossLocked starts with its own text,
        // and the others start empty.
        Label("HP", "").AddComponent<hp>().player = status;
        Label("LeftArmHP", "").AddComponent<hpleftarm>().player = status;
        Label("RightArmHP", "").AddComponent<hprightarm>().player = status;
        Label("Attack", "").AddComponent<attackui>().player = status;
        Label("Points", "").AddComponent<pointsview>().player = status;
        Label("BossLocked", "boss locked").AddComponent<bosslockedui>().player = status;

        // A body-part pickup lies at (4, 1.5, 4), about 5.7 from the player, which is farther than
        // the 1.0 their two spheres need to touch.
        var part = Add("Body", null, 4, 1.5f, 4);
        Body(part);
        Sphere(part, 0.5f, false);
        var stats = part.AddComponent<arm_stats>();
        stats.bodypart = "body";
        part.AddComponent<pick_up>().bodypart = stats;
    }

    static GameObject Enemy()
    {
        var enemy = Add("Enemy");
        Body(enemy);
        enemy.AddComponent<enemy_Movement>();
        // The root's trigger of 8 overlaps the player from 8.5 units. The child body's 0.5 trigger
        // is what the weapon hitboxes reach.
        Sphere(enemy, 8, true);
        var body = Add("EnemyBody", enemy.transform);
        body.tag = "EnemyBody";
        body.AddComponent<attacked>();
        Sphere(body, 0.5f, true);
        return enemy;
    }

    static GameObject Arm()
    {
        var arm = Add("Arm");
        Body(arm);
        Sphere(arm, 0.5f, false);
        var stats = arm.AddComponent<arm_stats>();
        stats.bodypart = "arm";
        arm.AddComponent<pick_up>().bodypart = stats;
        arm.AddComponent<rotator>();
        return arm;
    }
}
