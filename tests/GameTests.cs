using System.Linq;
using System.Net.Http;
using UnityEngine;
using Xunit;

// The stand-in's state is static: the tests run one at a time, each in the example's scenes.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    static void Open(string scene) { Engine.loader = Scenes.Load; Application.quit = false; Engine.Load(scene); }
    static void Frames(int n) { for (int i = 0; i < n; i++) Engine.Step(); }
    static Transform Player => GameObject.Find("Player").transform;
    static GameObject[] Named(string name) => Engine.objects.Where(g => g.name == name).ToArray();
    static float Ground(Vector3 a, Vector3 b) => (a.x - b.x) * (a.x - b.x) + (a.z - b.z) * (a.z - b.z);

    /// <summary>
    /// Port 0 lets the system choose a free port, and the address actually bound is read back after
    /// Start; Serve must run before Open, because Scenes.Load copies Scenes.url into the score
    /// components when it builds the scene.
    /// </summary>
    static string Serve()
    {
        var app = ScoreServer.Start("--urls", "http://127.0.0.1:0");
        return Scenes.url = app.Urls.First() + "/zombiesnowmen/";
    }

    [Fact]
    public void CameraStays13AboveThePlayer()
    {
        Open("StartScreen");
        Player.position = new Vector3(10, 2, 20);
        Frames(1);
        // One frame is enough for the camera to follow: it keeps the player's x and z and sits at
        // the player's height plus 13, here 2 + 13 = 15.
        Assert.Equal("(10.0, 15.0, 20.0)", GameObject.Find("Main Camera").transform.position.ToString());
    }

    [Fact]
    public void SnowmanChasesThePlayerAndComesBackFromBelowGround()
    {
        Open("StartScreen");
        var snowman = Named("SnowMan(Clone)")[0].transform;
        var before = Ground(snowman.position, Player.position);
        Frames(1);
        Assert.True(Ground(snowman.position, Player.position) < before);
        Assert.True(snowman.forward.x > 0 && snowman.forward.z > 0);
        snowman.position = new Vector3(0, -50, 0);
        Frames(1);
        Assert.InRange(snowman.position.x, 25, 99);
        Assert.InRange(snowman.position.z, 25, 99);
        Assert.Equal(3, snowman.position.y);
    }

    [Fact]
    public void SpawnScattersWithin50ClampedTo1AndItsEffectGoes()
    {
        Open("StartScreen");
        var spawn = GameObject.Find("SpawnPoint").GetComponent<SpawnSnowman>();
        for (int i = 0; i < 20; i++) spawn.spawnSnowman(10, 200);
        // Skip(1) drops the clone spawned when the scene loaded, leaving the 20 made by this loop.
        var spawned = Named("SnowMan(Clone)").Skip(1).Select(g => g.transform.position).ToArray();
        // From a centre x of 10, a scatter of under 50 could reach -40; the clamp raises such
        // values to 1, which is why the lower bound is 0 and why some spawn is expected at exactly
        // 1.
        Assert.All(spawned, p => { Assert.InRange(p.x, 0, 59); Assert.InRange(p.z, 150, 249); });
        Assert.Contains(spawned, p => p.x == 1);
        // Time advances 0.02 per step, so the spawn effect outlives 62 steps (about 1.24 s) but
        // not 64 (about 1.28 s).
        Frames(62);
        Assert.Equal(20, Named("SpawnParticles(Clone)").Length);
        Frames(2);
        Assert.Empty(Named("SpawnParticles(Clone)"));
    }

    [Fact]
    public void FiringCountsAShotAndTheFireballFliesTheWayThePlayerFaces()
    {
        Open("StartScreen");
        Frames(1);
        Player.LookAt(new Vector3(200, 1, 166));
        Engine.keys.Add(KeyCode.Mouse0);
        Frames(10);
        var fireBall = Named("FireBall(Clone)").Single().transform.position;
        Assert.Equal(1, playerStuff.shotCount);
        // The player at (140, 1, 166) faces (1, 0, 0), so the shot appears 2 ahead at x 142; it
        // moves 20 × 0.02 = 0.4 per step, including the step it was fired in, giving 142 + 10 ×
        // 0.4 = 146.
        Assert.Equal("(146.0, 1.0, 166.0)", fireBall.ToString());
    }

    [Fact]
    public void FireballHitsCostHitPointsAndTheThirdKillsTheSnowman()
    {
        Open("StartScreen");
        Frames(1);
        var snowman = Named("SnowMan(Clone)")[0].GetComponent<SnowManScript>();
        playerStuff.numOfSnowMen = 2;
        Player.LookAt(new Vector3(136, 1, 162));
        // Each pass fires one shot and gives it 10 steps to reach the snowman, so the hit count
        // rises by one and the snowman's hit points fall by one per pass.
        for (int hit = 1; hit <= 3; hit++)
        {
            Engine.keys.Add(KeyCode.Mouse0);
            Frames(10);
            Assert.Equal(hit, playerStuff.hitCount);
            Assert.Equal(3 - hit, snowman.hitPoints);
        }
        Assert.DoesNotContain(snowman.gameObject, Engine.objects);
        Assert.Equal(1, playerStuff.numOfSnowMen);
        Assert.Single(Named("Snow2(Clone)"));
        Assert.Empty(Named("FireBall(Clone)"));
    }

    [Fact]
    public void KillingTheLastSnowmanRaisesTheLevelAndSpawnsThatMany()
    {
        Open("StartScreen");
        Frames(1);
        // Takes the snowman out of the scene and zeroes the count, as a kill would leave them, so
        // the next step sees no snowmen left.
        Engine.objects.Remove(Named("SnowMan(Clone)")[0]);
        playerStuff.numOfSnowMen = 0;
        Frames(1);
        Assert.Equal(2, playerStuff.level);
        var spawned = Named("SnowMan(Clone)");
        Assert.Equal(2, spawned.Length);
        // Ground compares squared distances, and 2 × 50 × 50 is the squared distance of a point 50
        // off on both axes.
        Assert.All(spawned, g => Assert.True(Ground(g.transform.position, Player.position) < 2 * 50 * 50));
    }

    [Fact]
    public void AccuracyIsAPercentageOnceAShotIsTakenAndScoreIsHitsTimesAccuracy()
    {
        Open("StartScreen");
        Frames(1);
        playerStuff.hitCount = 3;
        Frames(1);
        // With no shot taken, accuracy reads 1, so the score equals the hit count.
        Assert.Equal(1, playerStuff.shotAccuracy);
        playerStuff.shotCount = 4;
        Frames(2);
        // Three hits from four shots is 75 percent, and the score is 3 × 75 = 225.
        Assert.Equal(75, playerStuff.shotAccuracy);
        Assert.Equal(225, playerStuff.finalScore);
    }

    [Fact]
    public void TouchingSnowmanCoolsThePlayerUntilTheGameIsOver()
    {
        Open("StartScreen");
        Named("SnowMan(Clone)")[0].transform.position = Player.position;
        Frames(1);
        Assert.Equal(35.75f, playerStuff.temperature);
        Frames(1);
        Assert.Equal(34.75f, playerStuff.temperature);
        // With accuracy 1 and no shots fired, 5 hits score 5, which beats 4 in the tenth
        // high-score place, so the game ends on the name entry scene.
        playerStuff.highscores[9] = 4;
        playerStuff.hitCount = 5;
        Frames(36);
        Assert.Equal("AddNameToScoreBoard", Engine.scene);

        Open("StartScreen");
        Frames(1);
        playerStuff.hitCount = 4;
        // Sinking the player below the ground also ends the game.
        Player.position = new Vector3(140, -3, 166);
        Frames(1);
        Assert.Equal("DisplayHighScores", Engine.scene);
    }

    [Fact]
    public void GameOverShowsTheFinalScoreAndPlaysAgainOrQuits()
    {
        Open("GameOver");
        playerStuff.hitCount = 3;
        playerStuff.shotAccuracy = 75;
        Frames(1);
        // 3 hits at 75 percent accuracy give 3 × 75 = 225.
        Assert.Contains("FINAL SCORE: 225", Engine.gui);
        Engine.click = "Click to Play";
        Frames(1);
        Assert.Equal("StartScreen", Engine.scene);
        Open("GameOver");
        Engine.keys.Add(KeyCode.Escape);
        Frames(1);
        Assert.True(Application.quit);
    }

    [Fact]
    public void SubmittedNameIsStoredWithTheScoreAndListed()
    {
        Serve();
        Open("AddNameToScoreBoard");
        playerStuff.finalScore = 225.9f;
        // The typed name is set before the first step, so the text field takes it in that step;
        // the field keeps only the first 25 characters, the 7 of "Ann Lee" and 18 x's.
        Engine.typed = "Ann Lee" + new string('x', 30);
        Frames(1);
        Engine.click = "Submit";
        Frames(2);
        Assert.Equal("DisplayHighScores", Engine.scene);
        // The list scene fetches the scores in a coroutine that resumes a step after its request,
        // so two steps pass before the rows are drawn; 225.9 is listed as 225.
        Frames(2);
        Assert.Contains("Ann Lee" + new string('x', 18) + " : 225", Engine.gui);
    }

    [Fact]
    public async System.Threading.Tasks.Task HighScoresAreListedBestFirstAndFillTheTable()
    {
        var url = Serve();
        using var http = new HttpClient();
        foreach (var (name, score) in new[] { ("amy", 200), ("bob", 300), ("cy", 100) })
            await http.GetStringAsync(url + $"AddZombieSnowmenScore.php?PName={name}&Score={score}");
        Open("DisplayHighScores");
        Frames(2);
        Assert.Equal(new[] { "High Scores", "bob : 300", "amy : 200", "cy : 100", "[Menu]" }, Engine.gui);
        // The fetched scores fill highscores from index 1, best first.
        Assert.Equal(new[] { 300, 200, 100 }, playerStuff.highscores[1..4]);
        Engine.click = "Menu";
        Frames(1);
        Assert.Equal("StartScreen", Engine.scene);
    }

    [Fact]
    public void DoneOpensHighScoresWithoutStoring()
    {
        Serve();
        Open("AddNameToScoreBoard");
        Frames(1);
        Engine.click = "Done";
        Frames(1);
        Assert.Equal("DisplayHighScores", Engine.scene);
        Frames(2);
        // Nothing was stored, so only the heading and the menu button are drawn.
        Assert.Equal(new[] { "High Scores", "[Menu]" }, Engine.gui);
    }
}
