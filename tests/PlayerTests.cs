/*
 * Checks how the player takes damage, dies, changes size and spends stamina. Each test loads a
 * level, sometimes adds enemies or a shooter, and drives hits through Example.Contact or
 * OnCollisionEnter messages. It then advances time with Host.Run and reads bar fills, animator
 * flags and the static HulkDamage flags. Death is tested by presetting the health fill so that a
 * single hit empties it. Size changes are awaited by stepping single frames until PlayerScaleUp
 * flips.
 */
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class PlayerTests
{
    [Fact]
    public void AnEnemyHandCostsPointZeroFiveOnceInOneAndAHalfSecondsAndHitmeClears()
    {
        HulkDamage player = Scene.Level(1);
        Example.BuildEnemy(player, new Vector3(0, 0, 1));
        Host.Run(Host.FrameTime);
        Animator anim = player.GetComponent<Animator>();

        // Two enemy-hand contacts at once cost only 0.05 in total, because the second falls inside
        // the cooldown. Hitme is set and a hit sound from sounds plays.
        Example.Contact(Scene.Hand("EnemyHand"), player.gameObject);
        Example.Contact(Scene.Hand("EnemyHand"), player.gameObject);
        Assert.Equal(0.95f, Scene.Health(player.HulkHealthBar), 3);
        Assert.True(anim.GetBool("Hitme"));
        Assert.Contains(player.sounds, sound => sound.GetComponent<AudioSource>().isPlaying);
        // Hitme clears within 0.5 s. After 1.5 s in all, a new contact counts again and takes 0.95
        // to 0.9.
        Host.Run(0.5f);
        Assert.False(anim.GetBool("Hitme"));
        Host.Run(1f);
        Example.Contact(Scene.Hand("EnemyHand"), player.gameObject);
        Assert.Equal(0.9f, Scene.Health(player.HulkHealthBar), 3);
    }

    [Fact]
    public void EveryBulletCostsPointZeroFive()
    {
        HulkDamage player = Scene.Level(5);
        GameObject bullet = Example.Make("Bullet", "Bullet");

        // Bullets have no cooldown: two collisions in a row cost 0.05 each, taking 1 to 0.9, and
        // the player's particle system plays.
        player.gameObject.SendMessage("OnCollisionEnter", new Collision(bullet));
        player.gameObject.SendMessage("OnCollisionEnter", new Collision(bullet));

        Assert.Equal(0.9f, Scene.Health(player.HulkHealthBar), 3);
        Assert.True(player.GetComponentInChildren<ParticleSystem>().isPlaying);
    }

    [Fact]
    public void ThePlayersDeathStopsTheEnemiesOfEveryTagTheShootersAndHisControls()
    {
        HulkDamage player = Scene.Level(1, 4);
        EnemyDamage zombie = Example.BuildEnemy(player, new Vector3(0, 0, 1), "Zombie");
        EnemyDamage alien = Example.BuildEnemy(player, new Vector3(1, 0, 0), "Allien");
        EnemyDamage enemy = Example.BuildEnemy(player, new Vector3(0, 0, -1));
        ShooterHealth shooter = Scene.BuildShooter(player, new Vector3(5, 0, 0));
        Host.Run(Host.FrameTime);
        // A 0.05 fill means the next enemy hit empties the bar and kills the player.
        player.HulkHealthBar.GetComponent<UnityEngine.UI.Image>().fillAmount = 0.05f;

        Example.Contact(Scene.Hand("EnemyHand"), player.gameObject);

        // Enemies of each tag (Zombie, Allien and the default) lose their controller and their
        // Fight flag.
        foreach (EnemyDamage each in new[] { zombie, alien, enemy })
        {
            Assert.False(each.GetComponent<EnemyController>().enabled);
            Assert.False(each.GetComponent<Animator>().GetBool("Fight"));
        }
        Assert.False(shooter.GetComponent<EnemyShoot>().enabled);
        Assert.False(shooter.GetComponentInChildren<WeaponController>().enabled);
        Assert.False(player.GetComponentInChildren<BoxCollider>().enabled);
        Assert.True(player.GetComponent<Animator>().GetBool("Dead"));
        // After death, the Kick control must no longer set LagonKick.
        MyThirdPersonCharacter.MyThirdPersonCharacter_instance.Kick();
        Assert.False(MyThirdPersonCharacter.MyThirdPersonCharacter_instance.LagonKick);
    }

    [Fact]
    public void ScaleEffectShrinksThePlayerAndTheNextGrowsHim()
    {
        HulkDamage player = Scene.Level(1);
        EnemyDamage enemy = Example.BuildEnemy(player, new Vector3(0, 0, 6));
        Host.Run(Host.FrameTime);
        MyThirdPersonCharacter character = player.GetComponent<MyThirdPersonCharacter>();
        SmoothFollow follow = player.largecam.GetComponent<SmoothFollow>();

        // Within 0.1 s the effect is running, TransformSound plays and the follow camera is at
        // distance 1.
        player.StartCoroutine(player.ScaleEffect());
        Host.Run(0.1f);
        Assert.True(HulkDamage.ScalingInProcess);
        Assert.True(Scene.Playing("TransformSound"));
        Assert.Equal(1f, follow.distance);
        // Steps one frame at a time until the shrink is flagged. The small player then moves at
        // 1.8, and the enemy agent slows to 1.
        while (HulkDamage.PlayerScaleUp)
        {
            Host.Run(Host.FrameTime);
        }
        Assert.True(player.transform.localScale.x < 0.2f);
        Assert.Equal(1.8f, character.m_MoveSpeedMultiplier);
        Assert.Equal(1f, enemy.GetComponent<NavMeshAgent>().speed);

        // The next call grows the player back past 0.7 scale and returns the camera to distance 3
        // on largecam with CameraButton hidden. It also restores speeds 1.5 and 3.5 and clears
        // ScalingInProcess.
        player.StartCoroutine(player.ScaleEffect());
        while (!HulkDamage.PlayerScaleUp)
        {
            Host.Run(Host.FrameTime);
        }
        Assert.True(player.transform.localScale.x > 0.7f);
        Assert.Equal(3f, follow.distance);
        Assert.False(player.CameraButton.activeSelf);
        Assert.Same(player.largecam.transform, character.Camera_);
        Assert.Equal(1.5f, character.m_MoveSpeedMultiplier);
        Assert.Equal(3.5f, enemy.GetComponent<NavMeshAgent>().speed);
        Assert.False(HulkDamage.ScalingInProcess);
    }

    [Fact]
    public void StaminaDrainsASecondAndShrinksThePlayerWhenEmptyAndBuildsBack()
    {
        HulkDamage player = Scene.Level(1);
        player.StemnaBar.GetComponent<UnityEngine.UI.Image>().fillAmount = 0.1f;

        // The first 0.05 comes off at once, before any time passes. After 1 s the bar reads 0, and
        // 2.5 s later the player has shrunk.
        player.StartCoroutine(player.StemnaLose());
        Assert.Equal(0.05f, Scene.Health(player.StemnaBar), 3);
        Host.Run(1f);
        Assert.Equal(0f, Scene.Health(player.StemnaBar), 3);
        Host.Run(2.5f);
        Assert.False(HulkDamage.PlayerScaleUp);

        // Building takes the bar from 0 to 0.2 after 1 s and to full after 10 more. A fill set to
        // 0.5 afterwards stays at 0.5, so building has stopped.
        player.StartCoroutine(player.StemnaBuild());
        Host.Run(1f);
        Assert.Equal(0.2f, Scene.Health(player.StemnaBar), 3);
        Host.Run(10f);
        Assert.Equal(1f, Scene.Health(player.StemnaBar));
        player.StemnaBar.GetComponent<UnityEngine.UI.Image>().fillAmount = 0.5f;
        Host.Run(2f);
        Assert.Equal(0.5f, Scene.Health(player.StemnaBar));
    }

    [Theory]
    [InlineData(4)]
    [InlineData(8)]
    public void InScenesFourAndEightThePlayerDoesNotGrowBack(int scene)
    {
        // In levels 4 and 8, a shrunk player at 0.15 scale keeps that size through ScaleEffect,
        // and PlayerScaleUp stays false.
        HulkDamage player = Scene.Level(scene);
        HulkDamage.PlayerScaleUp = false;
        player.transform.localScale = new Vector3(1, 1, 1) * 0.15f;

        player.StartCoroutine(player.ScaleEffect());
        Host.Run(1f);

        Assert.Equal(0.15f, player.transform.localScale.x);
        Assert.False(HulkDamage.PlayerScaleUp);
    }
}
