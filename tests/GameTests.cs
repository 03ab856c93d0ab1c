/*
 * Drives the game frame by frame through Engine.Step and checks the ship, the scene's objects, the
 * active build index and the sounds, which are read back from the printed output. xUnit makes a
 * new instance for each test, so each one captures output into its own log and loads level 0
 * again. The engine's frame count, coroutines and objects kept with DontDestroyOnLoad are static
 * and carry over between tests.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

// One class, so that no two tests share the engine's static state at once.
public class GameTests
{
    readonly StringWriter log = new();

    public GameTests()
    {
        Console.SetOut(log);
        Program.Start();
    }

    static playercont Ship => Object.FindObjectOfType<playercont>();
    static int Scene => SceneManager.GetActiveScene().buildIndex;
    static GameObject[] With<T>() => Engine.scene.Where(g => g.GetComponent<T>() != null).ToArray();
    int Played(string clip) => log.ToString().Split('\n').Count(l => l == "plays " + clip);

    // Runs frames, pressing the first key in the first frame, the second in the next, and so on.
    static void Run(int frames, params string[] keys)
    {
        // Frame i presses keys[i] alone, or nothing once the keys run out: Run(21, "left", "left")
        // presses left in frames 1 and 2, then runs 19 frames with no key.
        for (int i = 0; i < frames; i++) Engine.Step(keys.Skip(i).Take(1).ToArray());
    }

    [Fact]
    public void ThrustAddsSpeedThatDecaysFrom04s()
    {
        // 24 frames are 0.4 s at 60 frames a second.
        Run(24, "up");
        Assert.Equal(0.12f, Ship.movinspeed, 4);
        Assert.Single(With<chemscript>());
        Assert.Equal(1, Played("extinguisher"));
        Run(1);
        Assert.True(Ship.movinspeed < 0.12f);
        Run(300);
        Assert.InRange(Ship.movinspeed, 0, 0.001f);
    }

    [Fact]
    public void TurnsLast014sAndIgnorePressesMeanwhile()
    {
        // Two presses in a row but one 45° turn and one puff: the second press falls inside the
        // 0.14 s turn and is ignored.
        Run(21, "left", "left");
        Assert.Equal(45, Ship.transform.rotation.angle, 3);
        Assert.Single(With<chemscript>());
        Run(20, "right");
        Assert.Equal(0, Ship.transform.rotation.angle, 3);
        Assert.Single(With<chemscript>());
    }

    [Fact]
    public void TouchingTheSatelliteDeliversThePackage()
    {
        Run(41, "up", "up");
        Assert.True(Ship.gohome);
        Assert.Equal(1, Played("sataliteboop"));
        Assert.False(Ship.withpackage.activeSelf);
        Assert.True(Ship.withoutpackage.activeSelf);
        var satellite = Object.FindObjectOfType<satalite>();
        Assert.True(satellite.fixedup.activeSelf);
        Assert.False(satellite.brokedown.activeSelf);
    }

    [Fact]
    public void HomeLoadsTheNextLevelOnlyAfterDelivery()
    {
        static void TurnRoundAndFly(int presses)
        {
            // Four left presses 10 frames apart turn the ship 180°, by the 45° per press asserted
            // above.
            for (int i = 0; i < 4; i++) Run(10, "left");
            Run(60 + presses, Enumerable.Repeat("up", presses).ToArray());
        }
        TurnRoundAndFly(3);
        Assert.True(Ship.transform.position.y < -6);
        Assert.Equal(0, Scene);
        // Reloading level 0 puts a new ship back at the origin; this time it touches the satellite
        // before heading home.
        Program.Start();
        Run(31, "up", "up");
        TurnRoundAndFly(8);
        Assert.Equal(1, Scene);
    }

    [Fact]
    public void FirstAsteroidTakesTheHeartAndTheSecondReloads()
    {
        var first = Ship;
        Run(70);
        Assert.Equal(1, Played("HeartLoss"));
        Assert.False(first.heart.activeSelf);
        Run(130);
        Assert.Equal(2, Played("HeartLoss"));
        Assert.NotSame(first, Ship);
        Assert.True(Ship.heart.activeSelf);
        Assert.Equal(0, Scene);
    }

    [Fact]
    public void AsteroidsFlyLeftUntilTheyHitTheShipOrTheWallOr10s()
    {
        Run(70);
        Assert.Empty(With<asteroid>());
        Run(71, "up", "up");
        var rock = With<asteroid>().Last();
        Run(120);
        Assert.DoesNotContain(rock, Engine.scene);
        Object.Destroy(Engine.scene.First(g => g.tag == "wall"));
        rock = With<asteroid>().Last();
        Run(500);
        Assert.Contains(rock, Engine.scene);
        Run(100);
        Assert.DoesNotContain(rock, Engine.scene);
    }

    [Fact]
    public void SpawnerMakesAnAsteroidEvery2s()
    {
        Run(1, "up");
        Assert.Equal(12, With<asteroid>()[0].transform.position.x);
        // After 1 + 116 = 117 frames, short of the 120 frames in 2 s, one asteroid exists; 10 more
        // frames pass 120 and make the second.
        Run(116, "up");
        Assert.Single(With<asteroid>());
        Run(10);
        Assert.Equal(2, With<asteroid>().Length);
    }

    [Fact]
    public void PuffsGoAfterHalfASecond()
    {
        Run(29, "up");
        Assert.Single(With<chemscript>());
        // The 29 frames keep the puff made on the first press; 3 more pass the 30 frames of half a
        // second.
        Run(3);
        Assert.Empty(With<chemscript>());
    }

    [Fact]
    public void SoundsLoadByNameAndPlayTheirOwnClip()
    {
        Run(1);
        foreach (var clip in new[] { "extinguisher", "HeartLoss", "sataliteboop", "boom" })
            SoundManagerScript.PlaySound(clip);
        // The expected ending has no line for "boom", so that call must print nothing.
        Assert.EndsWith("plays extinguisher\nplays HeartLoss\nplays sataliteboop\n", log.ToString());
    }

    [Fact]
    public void OneMusicObjectSurvivesSceneLoads()
    {
        var music = Assert.Single(With<BGSoundScript>());
        SceneManager.LoadScene(1);
        Assert.Same(music, Assert.Single(With<BGSoundScript>()));
    }
}
