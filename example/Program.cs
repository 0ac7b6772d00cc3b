// The host: it plays the engine's part and no more. It builds what the scenes would hold, then runs
// one frame for each event read from standard input and prints what the frame shows.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static Menu2 menu;
    public static GameObject apache;
    public static bullet shot;

    public static void Build()
    {
        var menuObject = new GameObject("Menu");
        menuObject.AddComponent<AudioSource>();
        menuObject.AddComponent<AudioSource>();
        menu = menuObject.AddComponent<Menu2>();
        new GameObject("Main Camera").AddComponent<folowHeli>();
        apache = new GameObject("Apache");
        apache.SetActive(false);
        shot = new GameObject("Bullet").AddComponent<bullet>();
        shot.r = shot.transform;
        shot.prefebExplosion = new GameObject("Explosion");
        shot.prefebExplosion.SetActive(false);
        new GameObject("Crate") { tag = "Container" };
    }

    // One event: click X Y, key NAME, spawn X Y Z, hit NAME or wait SECONDS; anything else only runs a frame.
    public static void Step(string line)
    {
        var words = line.Split(' ');
        float Number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
        var deltaTime = 0.02f;
        switch (words[0])
        {
            case "click": Input.click = new Vector3(Number(1), Number(2), 0); break;
            case "key": Enum.TryParse(words[1], out Input.keyDown); break;
            case "spawn": UnityEngine.Object.Instantiate(apache, new Vector3(Number(1), Number(2), Number(3)), new Quaternion(0, 0, 0, 1)); break;
            case "hit": if (GameObject.Find(words[1]) is GameObject target) shot.OnCollisionEnter(new Collision { gameObject = target }); break;
            case "wait": deltaTime = Number(1); break;
        }
        Engine.Frame(deltaTime);
        Console.WriteLine($"[{line}] t={Engine.time:0.##} drew: {string.Join("; ", GUI.drawn)}");
        Console.WriteLine($"  music {(menu.audio1.isPlaying ? "on" : "off")}; objects: "
            + string.Join("; ", Engine.scene.Where(g => g.activeSelf).Select(g => g.name + " " + g.transform.position)));
    }

    public static void Main()
    {
        Build();
        Step("");
        string line;
        while (!Application.quit && (line = Console.ReadLine()) != null)
            Step(line);
    }
}
