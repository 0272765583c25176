// Example host, doing Unity's part for the scripts: it lays out the scenes as Unity's scene files would,
// runs the frame step and reads commands from standard input, one a line.
using System;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// Base address of the two score pages, whose names Load appends when it builds those scenes; a
    /// first command-line argument replaces it, and any change takes effect only for scenes loaded
    /// afterwards.
    /// </summary>
    public static string url = "http://127.0.0.1:5000/zombiesnowmen/";

    /// <summary>
    /// Objects made here join Engine.objects, the scene that Engine steps; objects built with new
    /// GameObject stay outside it and serve only as originals to copy.
    /// </summary>
    static GameObject Make(string name, string tag = "Untagged")
    {
        var g = new GameObject(name) { tag = tag };
        Engine.objects.Add(g);
        return g;
    }

    public static void Load(string scene)
    {
        if (scene == "StartScreen")
        {
            Make("Main Camera").AddComponent<CameraTracker>();
            var player = Make("Player", "Player");
            player.transform.position = new Vector3(140, 1, 166);
            player.AddComponent<playerStuff>();
            player.AddComponent<Collider>();
            var snowman = new GameObject("SnowMan") { tag = "snowman" };
            snowman.AddComponent<SnowManScript>();
            snowman.AddComponent<Collider>();
            var spawn = Make("SpawnPoint").AddComponent<SpawnSnowman>();
            spawn.newSnowMan = snowman.AddComponent<Rigidbody>();
            spawn.spawnParticles = new GameObject("SpawnParticles");
            var fireBall = new GameObject("FireBall");
            var script = fireBall.AddComponent<fireBallScript>();
            script.snow = new GameObject("Snow");
            script.snow2 = new GameObject("Snow2");
            fireBall.AddComponent<Collider>();
            player.AddComponent<ShootFireBall>().fireBall = fireBall.AddComponent<Rigidbody>();
            // Spawning here, before the first frame, puts the first SnowMan(Clone) in play as soon
            // as the scene opens.
            spawn.spawnSnowman();
        }
        if (scene == "GameOver") Make(scene).AddComponent<GameOver>();
        if (scene == "AddNameToScoreBoard") Make(scene).AddComponent<AddNameToScoreboard>().url = url + "AddZombieSnowmenScore.php";
        if (scene == "DisplayHighScores") Make(scene).AddComponent<DisplayHighScores>().url = url + "ZombieSnowmenGetScores.php";
    }

    public static void Main(string[] args)
    {
        if (args.Length > 0) url = args[0];
        Engine.loader = Load;
        Engine.Load("StartScreen");
        string line;
        while (!Application.quit && (line = Console.ReadLine()) != null)
        {
            var word = line.Split(' ');
            // rest keeps every word after the first, so a typed name or a button label that
            // contains spaces stays whole; it is empty for a one-word command.
            var rest = line.Substring(word[0].Length).Trim();
            var player = GameObject.Find("Player")?.transform;
            // Every line advances one step, whether or not the command is known, or n steps for
            // "frames n"; input set below lasts only for the first of those steps, because Step
            // clears keys, click and typed at its end.
            int frames = 1;
            switch (word[0])
            {
                case "frames": frames = int.Parse(rest); break;
                // The key name must match a KeyCode member exactly, or Enum.Parse throws and ends
                // the loop.
                case "key": Engine.keys.Add(Enum.Parse<KeyCode>(rest)); break;
                case "fire": Engine.keys.Add(KeyCode.Mouse0); break;
                case "click": Engine.click = rest; break;
                case "type": Engine.typed = rest; break;
                case "move": player?.position = new Vector3(float.Parse(word[1]), float.Parse(word[2]), float.Parse(word[3])); break;
                // The target keeps the player's own height, so aiming stays level: from (140, 1,
                // 166), "aim 200 166" gives forward (1, 0, 0).
                case "aim": player?.LookAt(new Vector3(float.Parse(word[1]), player.position.y, float.Parse(word[2]))); break;
                // LoadLevel only records the name; the scene switches at the end of the step that
                // follows.
                case "load": Application.LoadLevel(rest); break;
            }
            for (int i = 0; i < frames && !Application.quit; i++) Engine.Step();
            Console.WriteLine("== " + Engine.scene + ": " + string.Join(" | ", Engine.gui));
            foreach (var g in Engine.objects) Console.WriteLine(g.name + " " + g.transform.position);
        }
    }
}
