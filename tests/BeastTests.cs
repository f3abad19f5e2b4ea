/*
 * Runs one fight for each of three beast controller and damage pairs. The beast closes in and
 * attacks; a punch takes a quarter of its health and plays its hit sound; a fidget attack shrinks
 * it; two fidget hits kill it and count it once; a later punch adds no second count.
 */
using UnityEngine;
using Xunit;

public class BeastTests
{
    [Fact]
    public void AnAnimalChasesFightsShrinksAndDies() => ChasesFightsShrinksAndDies<AnimalController, AnimalDamage>("Lion");

    [Fact]
    public void ABearChasesFightsShrinksAndDies() => ChasesFightsShrinksAndDies<BearController, BearDamage>("Bear");

    [Fact]
    public void ALionChasesFightsShrinksAndDies() => ChasesFightsShrinksAndDies<LionController, LionDamage>("Lion");

    static void ChasesFightsShrinksAndDies<TController, TDamage>(string sound)
        where TController : MonoBehaviour, new() where TDamage : MonoBehaviour, new()
    {
        HulkDamage player = Scene.Level(2);
        MonoBehaviour beast = Scene.BuildBeast<TController, TDamage>(player, new Vector3(0, 0, 6));
        // Through dynamic, the one method can reach HealthBar and EnemyHealthFidget on whichever
        // type TDamage is.
        dynamic damage = beast;
        Animator anim = beast.GetComponent<Animator>();

        Host.Run(3f);
        Assert.True(anim.GetBool("Fight") || anim.GetBool("Kick"));
        Scene.Punch(beast.gameObject);
        Assert.Equal(0.75f, Scene.Health(damage.HealthBar));
        Assert.True(Scene.Playing(sound + " hit"));
        Scene.Fidget(beast.gameObject);
        Host.Run(1f);
        Assert.True(beast.transform.localScale.x < 0.42f);
        Assert.False((bool)typeof(TDamage).GetField("TargetAchieved").GetValue(null));

        damage.EnemyHealthFidget();
        Assert.Equal(0.35f, Scene.Health(damage.HealthBar), 3);
        damage.EnemyHealthFidget();
        Assert.Equal(1, GamePlay.enemycount);
        Assert.True(Scene.Playing(sound + " dead"));
        Assert.True(anim.GetBool("Dead"));
        Host.Run(1f);
        Scene.Punch(beast.gameObject);
        Assert.Equal(1, GamePlay.enemycount);
    }
}
