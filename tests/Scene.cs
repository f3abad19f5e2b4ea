// Builds what a test needs as a scene would hold it: the example's builders, and those of the parts
// level 1 does not hold. Every test starts from a newly loaded level.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Scene
{
    // Loads level n, as MainMenu does, lays the level's objects and the player, and runs a frame.
    public static HulkDamage Level(int n, int enemies = 1)
    {
        Application.LoadLevel(n);
        Example.BuildLevel(enemies);
        foreach (string sound in new[] { "Lion hit", "Lion dead", "Bear hit", "Bear dead", "EnemyHitSound" })
        {
            Example.Sound(sound);
        }
        HulkDamage player = Example.BuildPlayer();
        Host.Run(Host.FrameTime);
        return player;
    }

    public static GameObject Hand(string name) => GameObject.Find(name);
    public static float Health(GameObject bar) => bar.GetComponent<Image>().fillAmount;
    public static bool Playing(string sound) => GameObject.Find(sound).GetComponent<AudioSource>().isPlaying;

    // The player presses a control and his hand lands on the body.
    public static void Punch(GameObject body)
    {
        MyThirdPersonCharacter.MyThirdPersonCharacter_instance.RightPunch();
        Example.Contact(Hand("PlayerHand"), body);
    }

    // Punches once a second until the body's bar is empty.
    public static void PunchToDeath(GameObject body, GameObject healthBar)
    {
        while (Health(healthBar) > 0)
        {
            Punch(body);
            Host.Run(1f);
        }
    }

    // A thrown fidget spinner lands on the body.
    public static GameObject Fidget(GameObject body)
    {
        GameObject fidget = Example.Make("Fidget", "Fidget");
        fidget.AddComponent<BoxCollider>();
        fidget.AddComponent<Rigidbody>();
        body.SendMessage("OnTriggerEnter", fidget.GetComponent<Collider>());
        return fidget;
    }

    // An animal, bear or lion: its controller and damage scripts, with their fields set as the scene sets them.
    public static MonoBehaviour BuildBeast<TController, TDamage>(HulkDamage player, Vector3 position)
        where TController : MonoBehaviour, new() where TDamage : MonoBehaviour, new()
    {
        GameObject beast = Example.Make(typeof(TController).Name, "Animal");
        beast.transform.position = position;
        Example.Make("BeastBody", parent: beast).AddComponent<BoxCollider>();
        Example.Make("BeastParticles", parent: beast).AddComponent<ParticleSystem>();
        dynamic controller = beast.AddComponent<TController>(), damage = beast.AddComponent<TDamage>();
        controller.Target = damage.Target = player.gameObject;
        controller.navAgent = beast.AddComponent<NavMeshAgent>();
        controller.navAgent.enabled = false;
        controller.anim = beast.AddComponent<Animator>();
        controller.HealthBar = damage.HealthBar = Example.Bar("BeastHealth");
        return damage;
    }

    public static ShooterHealth BuildShooter(HulkDamage player, Vector3 position)
    {
        GameObject shooter = Example.Make("Shooter", "Shooter");
        shooter.transform.position = position;
        Example.Make("ShooterBody", parent: shooter).AddComponent<BoxCollider>();
        Example.Make("ShooterParticles", parent: shooter).AddComponent<ParticleSystem>();
        Example.Make("Gun", parent: shooter).AddComponent<WeaponController>();
        EnemyShoot shoot = shooter.AddComponent<EnemyShoot>();
        ShooterHealth health = shooter.AddComponent<ShooterHealth>();
        shoot.Target = health.Target = player.gameObject;
        shoot.anim = shooter.AddComponent<Animator>();
        shoot.shoot = Example.Make("Bullets");
        health.HealthBar = Example.Bar("ShooterHealth");
        health.sounds = Example.Sounds("ShooterHit", 4);
        health.PlayerDead = Example.Sound("ShooterDead");
        return health;
    }

    public static CarDrive BuildCar(HulkDamage player, Vector3 position)
    {
        CarDrive drive = Example.Make("CarDrive").AddComponent<CarDrive>();
        drive.Car = Example.Make("Car");
        drive.Car.transform.position = position;
        drive.Car.AddComponent<RCC_CarControllerV3>().enabled = false;
        drive.Car.AddComponent<Rigidbody>().isKinematic = true;
        drive.Player = player.gameObject;
        drive.MainCanvas = Example.Make("MainCanvas");
        drive.RccCanvas = Example.Make("RccCanvas");
        drive.MainCamera = Example.Make("MainCamera");
        drive.CarCamera = Example.Make("CarCamera");
        drive.CarPick = Example.Make("CarPick");
        drive.CarDrop = Example.Make("CarDrop");
        foreach (GameObject hidden in new[] { drive.RccCanvas, drive.CarCamera, drive.CarPick, drive.CarDrop })
        {
            hidden.SetActive(false);
        }
        return drive;
    }

    // Sets a field the scene sets, private ones included.
    public static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }

    // What the action writes to the console.
    public static string Console(Action action)
    {
        TextWriter before = System.Console.Out;
        StringWriter log = new StringWriter();
        System.Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            System.Console.SetOut(before);
        }
        return log.ToString();
    }
}
