// Stand-in for the game's high-score server (two PHP pages and their database): the same two pages,
// the scores kept in memory while it runs.
public static class ScoreServer
{
    public static WebApplication Start(params string[] args)
    {
        var app = WebApplication.Create(args);
        var scores = new List<(string name, int score)>();
        app.MapGet("/zombiesnowmen/AddZombieSnowmenScore.php", (string PName, int Score) => { lock (scores) scores.Add((PName, Score)); });
        // The ten best, best first: ",name,score" each.
        app.MapGet("/zombiesnowmen/ZombieSnowmenGetScores.php", () =>
        {
            lock (scores) return string.Concat(scores.OrderByDescending(s => s.score).Take(10).Select(s => $",{s.name},{s.score}"));
        });
        app.Start();
        return app;
    }

    public static void Main(string[] args) => Start(args).WaitForShutdown();
}
