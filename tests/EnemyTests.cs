/*
 * Drives the enemy scripts through built scenes. Each test loads a level with Scene.Level, places
 * an enemy with Example.BuildEnemy, advances time with Host.Run, and then reads animator flags,
 * health bar fills, sounds and static counters. Punches go through Scene.Punch, which presses
 * RightPunch before the hand contact, so both the attack-only rule and the cooldown can be seen.
 * Several tests run one frame after building the enemy, before acting on it.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class EnemyTests
{
    [Fact]
    public void TheStartPlaysLevelOneUntilTheLevelIsComplete()
    {
        // Main is static and non-public, so it is found by reflection. Scene.Console swaps
        // Console.Out for the call, so log holds everything Main printed, and its last line must
        // be the completion message.
        string log = Scene.Console(() => typeof(Example).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null));

        Assert.Contains("The enemy runs at the player", log);
        Assert.Contains("The enemy is dead", log);
        Assert.EndsWith("Level complete", log.Trim());
    }

    [Fact]
    public void TheEnemyChasesThePlayerAndFightsInReach()
    {
        HulkDamage player = Scene.Level(1);
        EnemyDamage enemy = Example.BuildEnemy(player, new Vector3(0, 0, 6));
        Animator anim = enemy.GetComponent<Animator>();

        // The enemy starts 6 units away on z. After 0.2 s it must already be running and have
        // moved toward the player, which lowers z.
        Host.Run(0.2f);
        Assert.True(anim.GetBool("Run"));
        Assert.True(enemy.transform.position.z < 6);
        Host.Run(3f);

        // After 3 more seconds it must be within its own distanceFromEnemy of the player. There,
        // running gives way to Fight or Kick.
        Assert.True(Vector3.Distance(enemy.transform.position, player.transform.position) < enemy.GetComponent<EnemyController>().distanceFromEnemy);
        Assert.True(anim.GetBool("Fight") || anim.GetBool("Kick"));
        Assert.False(anim.GetBool("Run"));
    }

    [Fact]
    public void InSceneFourTheEnemyDoesNotChaseAndFightsOnlyInReach()
    {
        // In level 4 an enemy 3 units away must stay put and not run, while one 0.3 units away
        // still fights, so only reach brings an attack.
        HulkDamage player = Scene.Level(4);
        EnemyDamage far = Example.BuildEnemy(player, new Vector3(0, 0, 3));
        EnemyDamage near = Example.BuildEnemy(player, new Vector3(0, 0, -0.3f));

        Host.Run(1f);

        // Exact equality means not even a small step toward the player is allowed.
        Assert.Equal(3, far.transform.position.z);
        Assert.False(far.GetComponent<Animator>().GetBool("Run"));
        Assert.True(near.GetComponent<Animator>().GetBool("Fight") || near.GetComponent<Animator>().GetBool("Kick"));
    }

    [Fact]
    public void AHandCountsOnlyWhileThePlayerAttacksAndOnceASecond()
    {
        HulkDamage player = Scene.Level(1);
        EnemyDamage enemy = Example.BuildEnemy(player, new Vector3(0, 0, 1));
        Host.Run(Host.FrameTime);

        // A contact without a pressed attack control leaves the bar full; only a hand during an
        // attack counts.
        Example.Contact(Scene.Hand("PlayerHand"), enemy.gameObject);
        Assert.Equal(1f, Scene.Health(enemy.HealthBar));
        // Each counted punch costs 0.25, so 1 becomes 0.75, and a hit sound from sounds plays.
        Scene.Punch(enemy.gameObject);
        Assert.Equal(0.75f, Scene.Health(enemy.HealthBar));
        Assert.Contains(enemy.sounds, sound => sound.GetComponent<AudioSource>().isPlaying);
        // A second punch in the same instant is ignored. After 1 s the next one brings 0.75 down
        // to 0.5.
        Scene.Punch(enemy.gameObject);
        Assert.Equal(0.75f, Scene.Health(enemy.HealthBar));
        Host.Run(1f);
        Scene.Punch(enemy.gameObject);
        Assert.Equal(0.5f, Scene.Health(enemy.HealthBar));
    }

    [Theory]
    [InlineData("Allien")]
    [InlineData("Zombie")]
    public void AlienAndZombieHitsPlayTheirOwnClip(string tag)
    {
        HulkDamage player = Scene.Level(1);
        EnemyDamage enemy = Example.BuildEnemy(player, new Vector3(0, 0, 1), tag);
        Host.Run(Host.FrameTime);

        Scene.Punch(enemy.gameObject);

        // The hit clip must come from the list matching the tag: Aliensounds for "Allien",
        // Zombiesounds for "Zombie". The tag keeps that spelling.
        Assert.Contains(enemy.EnemyHitSound.GetComponent<AudioSource>().clip, tag == "Allien" ? enemy.Aliensounds : enemy.Zombiesounds);
        Assert.True(enemy.EnemyHitSound.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void FourPunchesKillTheEnemyAndTheFifthFindsItDead()
    {
        HulkDamage player = Scene.Level(1);
        EnemyDamage enemy = Example.BuildEnemy(player, new Vector3(0, 0, 1));
        Host.Run(Host.FrameTime);

        // At 0.25 a punch, PunchToDeath needs four punches, one second apart, to empty the bar.
        Scene.PunchToDeath(enemy.gameObject, enemy.HealthBar);
        // A further punch and a raw trigger on the dead body must not count the kill twice, so
        // enemycount stays at 1.
        Scene.Punch(enemy.gameObject);
        enemy.gameObject.SendMessage("OnTriggerEnter", Scene.Hand("PlayerHand").GetComponent<Collider>());

        Assert.Equal(1, GamePlay.enemycount);
        Assert.True(enemy.PlayerDead.GetComponent<AudioSource>().isPlaying);
        Assert.All(enemy.GetComponentsInChildren<BoxCollider>(), collider => Assert.False(collider.enabled));
        Assert.True(enemy.GetComponent<Animator>().GetBool("Dead"));
        Assert.False(enemy.GetComponent<NavMeshAgent>().enabled);
        // Five seconds after death the object is destroyed; Unity's overloaded == then reports it
        // as null.
        Host.Run(5f);
        Assert.True(enemy.gameObject == null);
    }

    [Fact]
    public void AFidgetIsKnockedAwayAndShrinksTheEnemyAndTheNextGrowsItBack()
    {
        HulkDamage player = Scene.Level(1);
        EnemyDamage enemy = Example.BuildEnemy(player, new Vector3(0, 0, 1));
        Host.Run(Host.FrameTime);

        // The fidget that hits must lose its collider, be sent flying and play FidgetAttackSound;
        // 0.5 s later it is gone.
        GameObject fidget = Scene.Fidget(enemy.gameObject);
        Assert.False(fidget.GetComponent<Collider>().enabled);
        Assert.NotEqual(0, fidget.GetComponent<Rigidbody>().velocity.magnitude);
        Assert.True(Scene.Playing("FidgetAttackSound"));
        Host.Run(0.5f);
        Assert.True(fidget == null);
        // By 2 s after the hit, the enemy has shrunk below 0.25 scale and is marked not scaled up,
        // and TargetAchieved is false.
        Host.Run(1.5f);
        Assert.True(enemy.transform.localScale.x < 0.25f);
        Assert.False(enemy.enemyScaleUp);
        Assert.False(EnemyDamage.TargetAchieved);

        // A second fidget on the shrunk enemy grows it back above scale 1 within 2 s.
        Scene.Fidget(enemy.gameObject);
        Host.Run(2f);
        Assert.True(enemy.transform.localScale.x > 1f);
        Assert.True(enemy.enemyScaleUp);
    }

    [Fact]
    public void EnemyHealthFidgetCostsPointFourAndTheDeadEnemyStaysStill()
    {
        HulkDamage player = Scene.Level(1);
        EnemyDamage enemy = Example.BuildEnemy(player, new Vector3(0, 0, 4));
        Host.Run(Host.FrameTime);

        // Each call takes 0.4, so 1 becomes 0.6. Two more calls bring 0.6 through 0.2 to empty,
        // which kills the enemy.
        enemy.EnemyHealthFidget();
        Assert.Equal(0.6f, Scene.Health(enemy.HealthBar), 3);
        enemy.EnemyHealthFidget();
        enemy.EnemyHealthFidget();
        // This is the position at death. Over the next second the enemy must not move on z, and
        // its agent must be off.
        Vector3 deadAt = enemy.transform.position;
        Host.Run(1f);

        Assert.Equal(1, GamePlay.enemycount);
        Assert.False(enemy.GetComponent<NavMeshAgent>().enabled);
        Assert.Equal(deadAt.z, enemy.transform.position.z);
        // Punching the dead enemy must not add to enemycount.
        Scene.Punch(enemy.gameObject);
        Assert.Equal(1, GamePlay.enemycount);
    }
}
