using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EnemyTests
{
    [Fact]
    public void APunchCostsTheEnemyAQuarterWithItsHitSound()
    {
        HulkDamage player = Scene.Level(1);
        EnemyDamage enemy = Example.BuildEnemy(player, new Vector3(0, 0, 1));
        Host.Run(Host.FrameTime);

        Scene.Punch(enemy.gameObject);

        Assert.Equal(0.75f, enemy.HealthBar.GetComponent<Image>().fillAmount);
        Assert.Contains(enemy.sounds, sound => sound.GetComponent<AudioSource>().isPlaying);
    }
}
