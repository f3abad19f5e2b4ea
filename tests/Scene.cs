// Builds what a test needs as the scene would hold it: the example's builders, and those of the
// parts level 1 does not hold. Every test starts from a newly loaded level.
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Scene
{
    // Loads level n, as MainMenu does, and lays the level's objects, the player and a first frame.
    public static HulkDamage Level(int n, int enemies = 1)
    {
        Application.LoadLevel(n);
        Example.BuildLevel(enemies);
        HulkDamage player = Example.BuildPlayer();
        Host.Run(Host.FrameTime);
        return player;
    }

    public static GameObject Hand(string tag) => GameObject.Find(tag);

    // The player's control is pressed and his hand lands on the body.
    public static void Punch(GameObject body)
    {
        MyThirdPersonCharacter.MyThirdPersonCharacter_instance.RightPunch();
        Example.Contact(Hand("PlayerHand"), body);
    }
}
