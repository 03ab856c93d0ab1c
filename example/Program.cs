// Stands in for the engine's scenes: builds the level that the scripts expect and plays it from typed keys.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Level()
    {
        // Every body gets a collider, a circle of radius 1 in the stub, so two bodies meet once
        // their centres are under 2 apart.
        GameObject Body(string tag, float x, float y)
        {
            var g = new GameObject(tag);
            g.transform.position = new Vector3(x, y, 0);
            g.AddComponent<Collider2D>();
            return g;
        }
        var ship = Body("Player", 0, 0).AddComponent<playercont>();
        // Made with inScene false, so this puff template is neither stepped nor tested for
        // overlaps; copies made by Instantiate are.
        ship.chemtrail = new GameObject("Untagged", false);
        ship.chemtrail.AddComponent<chemscript>();
        ship.extinguishpoint = ship.transform;
        (ship.heart, ship.withpackage, ship.withoutpackage) = (new(), new(), new());
        var satellite = Body("fixit", 0, 8).AddComponent<satalite>();
        (satellite.fixedup, satellite.brokedown) = (new(), new());
        Body("home", 0, -8);
        Body("wall", -12, 0);
        var spawner = new GameObject().AddComponent<astroidspawn>();
        spawner.transform.position = new Vector3(12, 0, 0);
        spawner.astriodspawnpoint = spawner.transform;
        spawner.bouramaketime = 2;
        // The asteroid template stays out of the scene too; its Rigidbody2D makes the engine move
        // each copy by its velocity.
        spawner.astroid = new GameObject("astroid", false);
        spawner.astroid.AddComponent<Rigidbody2D>();
        spawner.astroid.AddComponent<Collider2D>();
        spawner.astroid.AddComponent<asteroid>();
        var sound = new GameObject();
        sound.AddComponent<AudioSource>();
        sound.AddComponent<SoundManagerScript>();
        new GameObject().AddComponent<BGSoundScript>();
    }

    public static void Start()
    {
        // Both build indexes run the same builder, so loading index 1 rebuilds this level;
        // LoadScene rejects any index outside this list.
        SceneManager.builds = new() { Level, Level };
        SceneManager.LoadScene(0);
    }

    public static void Main()
    {
        Start();
        // A line holding one whole number runs that many frames with no key, so "30" is half a
        // second; any other line is one frame with all its words pressed.
        for (string line; (line = Console.ReadLine()) != null;)
        {
            var keys = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (keys.Length == 1 && int.TryParse(keys[0], out int frames))
                for (; frames > 0; frames--) Engine.Step();
            else Engine.Step(keys);
            // Looked up after every line, since a scene load replaces the ship.
            var ship = UnityEngine.Object.FindObjectOfType<playercont>();
            var at = ship.transform;
            Console.WriteLine($"ship ({at.position.x:0.00}, {at.position.y:0.00}) heading {at.rotation.angle:0} speed {ship.movinspeed:0.000} heart {ship.heartleft}"
                + $" gohome {ship.gohome} scene {SceneManager.GetActiveScene().buildIndex} asteroids {Engine.scene.Count(g => g.tag == "astroid")}");
        }
    }
}
