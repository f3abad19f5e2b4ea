/*
 * Checks the player's attack controls and level completion. Attack flags are read before and after
 * they should expire, and a level built for two enemies is fought down one enemy at a time.
 */
using UnityEngine;
using Xunit;

public class LevelTests
{
    [Fact]
    public void EachAttackControlHoldsItsFlagForHalfASecond()
    {
        HulkDamage player = Scene.Level(1);
        MyThirdPersonCharacter character = player.GetComponent<MyThirdPersonCharacter>();

        character.Kick();
        character.LeftPunch();
        character.RightPunch();
        // All three flags are still set at 0.4 s and all are clear by 0.6 s, which brackets a
        // half-second hold.
        Host.Run(0.4f);
        Assert.True(character.LagonKick && character.LagonLeftPunch && character.LagonRightPunch);
        Assert.True(player.GetComponent<Animator>().GetBool("Kick"));
        Host.Run(0.2f);

        Assert.False(character.LagonKick || character.LagonLeftPunch || character.LagonRightPunch);
    }

    [Fact]
    public void TheLevelCompletesOnlyWhenAllItsEnemiesAreDown()
    {
        // Level 3 is built for two enemies. After the first death enemycount is 1 and
        // LevelComplete stays hidden; only the second death shows it.
        HulkDamage player = Scene.Level(3, 2);
        EnemyDamage first = Example.BuildEnemy(player, new Vector3(0, 0, 1));
        EnemyDamage second = Example.BuildEnemy(player, new Vector3(1, 0, 0));
        GameObject levelComplete = GameObject.FindWithTag("GamePlay").GetComponent<GamePlay>().LevelComplete;
        Host.Run(Host.FrameTime);

        Assert.Equal(3, Scenemanager.currentScene);
        Scene.PunchToDeath(first.gameObject, first.HealthBar);
        Assert.Equal(1, GamePlay.enemycount);
        Assert.False(levelComplete.activeSelf);
        Scene.PunchToDeath(second.gameObject, second.HealthBar);
        Assert.True(levelComplete.activeSelf);
    }
}
