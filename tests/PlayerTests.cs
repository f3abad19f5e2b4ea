using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayerTests
{
    [Fact]
    public void ThePlayersDeathStopsTheEnemiesOfEveryTag()
    {
        HulkDamage player = Scene.Level(1, 3);
        EnemyDamage zombie = Example.BuildEnemy(player, new Vector3(0, 0, 1), "Zombie");
        EnemyDamage alien = Example.BuildEnemy(player, new Vector3(1, 0, 0), "Allien");
        EnemyDamage enemy = Example.BuildEnemy(player, new Vector3(0, 0, -1));
        Host.Run(Host.FrameTime);
        player.HulkHealthBar.GetComponent<Image>().fillAmount = 0.05f;

        Example.Contact(Scene.Hand("EnemyHand"), player.gameObject);

        foreach (EnemyDamage each in new[] { zombie, alien, enemy })
        {
            Assert.False(each.GetComponent<EnemyController>().enabled);
            Assert.False(each.GetComponent<Animator>().GetBool("Fight"));
        }
    }
}
