// The start. Unity is not here, so this does the engine's part and no more: it builds the main menu
// and level 1 in code as their scenes would hold them, presses Play, runs frames and delivers the
// hand contacts as physics would. The scripts in src/ do the rest.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>
/// Builders that wire bare GameObjects as the main menu and level 1 would hold them, and a frame
/// loop that plays one player-against-enemy fight until the level completes, the player's bar
/// empties or 60 simulated seconds pass.
/// </summary>
public static class Example
{
    public static GameObject Make(string name, string tag = "Untagged", GameObject parent = null)
    {
        GameObject made = new GameObject(name) { tag = tag };
        // With no parent, the null from parent?.transform leaves the object at the scene root.
        made.transform.SetParent(parent?.transform);
        return made;
    }

    public static GameObject Sound(string name)
    {
        GameObject sound = Make(name);
        sound.AddComponent<AudioSource>();
        return sound;
    }

    /// <summary>
    /// Names run name0 to name(count-1): Sounds("PlayerHit", 4) gives PlayerHit0 to PlayerHit3, and
    /// a count of 0 gives an empty list.
    /// </summary>
    public static List<GameObject> Sounds(string name, int count)
    {
        List<GameObject> sounds = new List<GameObject>();
        for (int i = 0; i < count; i++)
        {
            sounds.Add(Sound(name + i));
        }
        return sounds;
    }

    public static GameObject Bar(string name)
    {
        GameObject bar = Make(name);
        bar.AddComponent<Image>();
        return bar;
    }

    public static MainMenu BuildMenu()
    {
        MainMenu menu = Make("MainMenu").AddComponent<MainMenu>();
        menu.gameObject.AddComponent<AudioSource>();
        menu.buttonSound = new AudioClip();
        menu.dialogexit = Make("ExitDialog");
        menu.dialogexit.SetActive(false);
        menu.play = Make("Play");
        menu.ContinueBtn = Make("Continue");
        menu.feedback = Make("RateUs");
        menu.exitbt = Make("Exit");
        menu.privacy = Make("Privacy");
        return menu;
    }

    // The level's Scenemanager, its GamePlay and the sounds the scripts find by name.
    public static GamePlay BuildLevel(int enemies)
    {
        // Its Awake runs inside AddComponent, so currentScene takes Application.loadedLevel as it
        // stands when the level is built.
        Make("Scenemanager").AddComponent<Scenemanager>();
        GamePlay gamePlay = Make("GamePlay", "GamePlay").AddComponent<GamePlay>();
        // EnemyCheck completes the level once the static enemycount reaches this; GamePlay's Start
        // sets enemycount back to 0 on the first frame.
        gamePlay.TotalEnemies = enemies;
        gamePlay.LevelComplete = Make("LevelComplete");
        // Starts hidden; Main's loop ends on the frame it turns active.
        gamePlay.LevelComplete.SetActive(false);
        Sound("TransformSound");
        Sound("FidgetAttackSound");
        return gamePlay;
    }

    public static HulkDamage BuildPlayer()
    {
        GameObject player = Make("Player", "Player");
        player.AddComponent<Animator>();
        // The body is added before the hand, so Contact's GetComponentInChildren on the player
        // meets the PlayerBody collider first: the root has none, and children are searched in the
        // order they were added.
        Make("PlayerBody", parent: player).AddComponent<BoxCollider>();
        Make("PlayerHand", "PlayerHand", player).AddComponent<BoxCollider>();
        Make("PlayerParticles", parent: player).AddComponent<ParticleSystem>();
        player.AddComponent<MyThirdPersonCharacter>();
        HulkDamage hulk = player.AddComponent<HulkDamage>();
        hulk.HulkHealthBar = Bar("PlayerHealth");
        hulk.StemnaBar = Bar("PlayerStamina");
        hulk.largecam = Make("LargeCamera");
        hulk.largecam.AddComponent<SmoothFollow>();
        hulk.CameraButton = Make("CameraButton");
        hulk.sounds = Sounds("PlayerHit", 4);
        return hulk;
    }

    public static EnemyDamage BuildEnemy(HulkDamage player, Vector3 position, string tag = "Enemy")
    {
        GameObject enemy = Make("Enemy", tag);
        enemy.transform.position = position;
        Make("EnemyBody", parent: enemy).AddComponent<BoxCollider>();
        Make("EnemyHand", "EnemyHand", enemy).AddComponent<BoxCollider>();
        Make("EnemyParticles", parent: enemy).AddComponent<ParticleSystem>();
        EnemyController controller = enemy.AddComponent<EnemyController>();
        EnemyDamage damage = enemy.AddComponent<EnemyDamage>();
        // Controller and damage share one Target here and one health bar below, so the bar
        // EnemyDamage lowers is the bar the controller reads.
        controller.Target = damage.Target = player.gameObject;
        // The agent starts off: the controller switches it on when the enemy gives chase.
        controller.navAgent = enemy.AddComponent<NavMeshAgent>();
        controller.navAgent.enabled = false;
        controller.anim = enemy.AddComponent<Animator>();
        controller.HealthBar = damage.HealthBar = Bar("EnemyHealth");
        damage.sounds = Sounds("EnemyHit", 4);
        damage.EnemyHitSound = Sound("EnemyHitSound");
        // One sound object serves all three death fields, and the clip list below is one list
        // shared by both.
        damage.PlayerDead = damage.ZombieDead = damage.AlienDead = Sound("EnemyDead");
        damage.Zombiesounds = damage.Aliensounds = new List<AudioClip> { new AudioClip(), new AudioClip(), new AudioClip() };
        return damage;
    }

    // A hand's trigger contact reaches a body while both colliders are on, as physics would have it.
    public static void Contact(GameObject hand, GameObject body)
    {
        // Both colliders must be on. The message goes only to the body object's own scripts, here
        // the player's or enemy's root, with the hand's collider as the argument.
        if (hand.GetComponent<Collider>().enabled && body.GetComponentInChildren<Collider>().enabled)
        {
            body.SendMessage("OnTriggerEnter", hand.GetComponent<Collider>());
        }
    }

    static void Main()
    {
        BuildMenu().Play();
        Debug.Log("Level " + Application.loadedLevel + " loaded");
        // One enemy, so a single defeat is enough to complete the level.
        GamePlay level = BuildLevel(1);
        HulkDamage player = BuildPlayer();
        EnemyDamage enemy = BuildEnemy(player, new Vector3(0, 0, 6));
        MyThirdPersonCharacter character = player.GetComponent<MyThirdPersonCharacter>();
        Animator enemyAnim = enemy.GetComponent<Animator>();
        Image playerHealth = player.HulkHealthBar.GetComponent<Image>(), enemyHealth = enemy.HealthBar.GetComponent<Image>();
        GameObject playerHand = GameObject.Find("PlayerHand"), enemyHand = GameObject.Find("EnemyHand");
        bool running = false, kick = false;
        // Each loop pass runs one 1/60 s frame, so the 60-second cap allows about 3600 passes.
        float nextPress = 0, end = Time.time + 60;
        while (!level.LevelComplete.activeSelf && playerHealth.fillAmount > 0 && Time.time < end)
        {
            Host.Run(Host.FrameTime);
            if (!running && enemyAnim.GetBool("Run"))
            {
                running = true;
                Debug.Log("The enemy runs at the player");
            }
            float playerBefore = playerHealth.fillAmount, enemyBefore = enemyHealth.fillAmount;
            bool inReach = Vector3.Distance(enemy.transform.position, player.transform.position) < enemy.GetComponent<EnemyController>().distanceFromEnemy;
            // While in reach, the enemy's hand touches the player on every frame that either
            // attack flag is set.
            if (inReach && (enemyAnim.GetBool("Fight") || enemyAnim.GetBool("Kick")))
            {
                Contact(enemyHand, player.gameObject);
            }
            // The player presses once per simulated second. Kick flips from false first, so the
            // first press is a kick, then a right punch, and so on. Contact follows the call at
            // once, while the attack's flag is still set, before AttackOver clears it half a
            // second later.
            if (inReach && Time.time >= nextPress)
            {
                nextPress = Time.time + 1;
                kick = !kick;
                if (kick)
                {
                    character.Kick();
                }
                else
                {
                    character.RightPunch();
                }
                Contact(playerHand, enemy.gameObject);
            }
            if (playerHealth.fillAmount != playerBefore || enemyHealth.fillAmount != enemyBefore)
            {
                Debug.Log($"Hit: player health {playerHealth.fillAmount:0.00}, enemy health {enemyHealth.fillAmount:0.00}");
            }
            // Requiring enemyBefore > 0 logs the death only on the frame the bar first reaches 0.
            if (enemyBefore > 0 && enemyHealth.fillAmount <= 0)
            {
                Debug.Log("The enemy is dead");
            }
        }
        // The line depends only on whether LevelComplete is active.
        Debug.Log(level.LevelComplete.activeSelf ? "Level complete" : "The player is dead");
    }
}
