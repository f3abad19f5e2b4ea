/*
 * Tests CarDrive against a level-1 player. The enter button shows only when the car is near.
 * Entering hides the player, swaps canvases and cameras, frees the car's physics and pauses
 * enemies while the player follows the car. Leaving puts all of it back.
 */
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class CarTests
{
    [Fact]
    public void TheEnterButtonShowsOnlyInsideFourUnitsOfTheCar()
    {
        HulkDamage player = Scene.Level(1);
        CarDrive drive = Scene.BuildCar(player, new Vector3(0, 0, 5));

        Host.Run(Host.FrameTime);
        Assert.False(drive.CarPick.activeSelf);
        // Moving from 5 to 3 units away crosses the four-unit line named in the test.
        drive.Car.transform.position = new Vector3(0, 0, 3);
        Host.Run(Host.FrameTime);
        Assert.True(drive.CarPick.activeSelf);
    }

    [Fact]
    public void DrivingHidesThePlayerAndPausesEnemiesAndLeavingRestoresAll()
    {
        HulkDamage player = Scene.Level(1);
        EnemyDamage enemy = Example.BuildEnemy(player, new Vector3(0, 0, 6));
        CarDrive drive = Scene.BuildCar(player, new Vector3(0, 0, 3));
        Host.Run(0.5f);

        drive.CarPickButtonPressed();
        Assert.False(player.gameObject.activeSelf);
        Assert.True(drive.RccCanvas.activeSelf && drive.CarCamera.activeSelf && drive.CarDrop.activeSelf);
        Assert.False(drive.MainCanvas.activeSelf || drive.MainCamera.activeSelf || drive.CarPick.activeSelf);
        Assert.True(drive.Car.GetComponent<RCC_CarControllerV3>().enabled);
        Assert.False(drive.Car.GetComponent<Rigidbody>().isKinematic);
        Assert.False(enemy.GetComponent<EnemyController>().enabled || enemy.GetComponent<NavMeshAgent>().enabled);
        // This position is taken after driving has paused the enemy, so the half second that
        // follows must leave it unmoved.
        Vector3 pausedAt = enemy.transform.position;
        drive.Car.transform.position = new Vector3(20, 0, 20);
        Host.Run(0.5f);
        Assert.Equal(drive.Car.transform.position, player.transform.position);
        Assert.Equal(pausedAt, enemy.transform.position);

        drive.CarDropButtonPressed();
        // With the car at (20, 0, 20), the player lands three units from it along x.
        Assert.Equal(new Vector3(17, 0, 20), player.transform.position);
        Assert.True(player.gameObject.activeSelf && drive.MainCanvas.activeSelf && drive.MainCamera.activeSelf);
        Assert.False(drive.RccCanvas.activeSelf || drive.CarCamera.activeSelf || drive.CarDrop.activeSelf);
        Assert.False(drive.Car.GetComponent<RCC_CarControllerV3>().enabled);
        Assert.True(drive.Car.GetComponent<Rigidbody>().isKinematic);
        Assert.True(enemy.GetComponent<EnemyController>().enabled && enemy.GetComponent<NavMeshAgent>().enabled);
    }
}
