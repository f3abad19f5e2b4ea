/*
 * Checks the shooter in level 5: its range for shooting and turning, and how punches, fidgets and
 * EnemyHealthFidget hurt, shrink and kill it.
 */
using UnityEngine;
using Xunit;

public class ShooterTests
{
    [Fact]
    public void TheShooterShootsAndTurnsOnlyInsideTwentyUnits()
    {
        // One shooter is 25 units away and one is 10 away. Only the nearer one, inside 20, shoots,
        // and after one frame it faces along negative x.
        HulkDamage player = Scene.Level(5);
        ShooterHealth far = Scene.BuildShooter(player, new Vector3(0, 0, 25));
        ShooterHealth near = Scene.BuildShooter(player, new Vector3(10, 0, 0));

        Host.Run(Host.FrameTime);

        Assert.False(far.GetComponent<Animator>().GetBool("Shoot"));
        Assert.True(near.GetComponent<Animator>().GetBool("Shoot"));
        Assert.True(Vector3.Distance(near.transform.forward, new Vector3(-1, 0, 0)) < 0.001f);
    }

    [Fact]
    public void PunchesAndFidgetsHurtAndShrinkTheShooterAndItsDeathCounts()
    {
        HulkDamage player = Scene.Level(5);
        ShooterHealth shooter = Scene.BuildShooter(player, new Vector3(0, 0, 1));
        // The starting scale of 0.45 is the size that a second fidget must grow the shooter back
        // past.
        shooter.transform.localScale = new Vector3(0.45f, 0.45f, 0.45f);
        Host.Run(Host.FrameTime);
        EnemyShoot shoot = shooter.GetComponent<EnemyShoot>();
        GameObject bullets = shoot.shoot;

        // A punch costs 0.25, as with other enemies, and plays one of sounds. A fidget then
        // shrinks the shooter below 0.15 within 1 s.
        Scene.Punch(shooter.gameObject);
        Assert.Equal(0.75f, Scene.Health(shooter.HealthBar));
        Assert.Contains(shooter.sounds, sound => sound.GetComponent<AudioSource>().isPlaying);
        Scene.Fidget(shooter.gameObject);
        Host.Run(1f);
        Assert.True(shooter.transform.localScale.x < 0.15f);
        Scene.Fidget(shooter.gameObject);
        Host.Run(1f);
        Assert.True(shooter.transform.localScale.x > 0.45f);

        // The bar reads 0.25 after this call. The next call kills the shooter, which counts the
        // kill, destroys its bullets object and plays EnemyHitSound.
        shooter.EnemyHealthFidget();
        Assert.Equal(0.25f, Scene.Health(shooter.HealthBar));
        shooter.EnemyHealthFidget();
        Host.Run(Host.FrameTime);
        Assert.Equal(1, GamePlay.enemycount);
        Assert.True(bullets == null);
        Assert.True(Scene.Playing("EnemyHitSound"));
    }
}
