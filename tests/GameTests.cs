/*
 * xUnit tests that build the scene, play charts with timed key and touch events, and check the
 * lines the scripts log along with the pro tally. Scene, time and score all live in static state,
 * so the constructor resets Host and the game's public statics before each test, and the tests run
 * one at a time. Play writes each chart to a temporary file and captures Console output, which is
 * where Debug.Log writes.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// The shipped chart is read from beside the test binaries.
    /// </summary>
    static readonly string shippedChart = Path.Combine(AppContext.BaseDirectory, "chart.txt");

    // An empty scene at time 0, and the game's statics as they start.
    public GameTests()
    {
        Host.Reset();
        foreach (var type in typeof(pro).Assembly.GetTypes())
            foreach (var field in type.GetFields(BindingFlags.Public | BindingFlags.Static))
                field.SetValue(null, field.Name == "ID" ? 1 : field.Name == "IDt" ? -1 : Activator.CreateInstance(field.FieldType));
    }

    // What the scripts log while the chart is played with the timed input.
    static string[] Play(string chart, string input)
    {
        var path = Path.GetTempFileName();
        var console = Console.Out;
        var log = new StringWriter();
        try
        {
            File.WriteAllText(path, chart);
            // Console is restored and the temporary file removed in finally, even when Play
            // throws.
            Console.SetOut(log);
            Scene.Play(path, new StringReader(input));
        }
        finally
        {
            Console.SetOut(console);
            File.Delete(path);
        }
        return log.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
    }

    [Fact]
    public void ChartSpawnsEachNoteOfTheShippedChartOnce()
    {
        var log = Play(File.ReadAllText(shippedChart), "");

        Assert.Equal(1, write.pro);
        // With no input, each of the five lanes logs Perfect and then Miss, in lane order.
        Assert.Equal(Enumerable.Repeat(new[] { "Perfect", "Miss" }, 5).SelectMany(pair => pair), log);
    }

    [Fact]
    public void TypeOneNoteCountsOnceEarlyOrPerfectOnItsLaneKeyOrPerfectOnReachingTheLine()
    {
        // noteL reaches the line in the frame its key is pressed.
        var log = Play("0 noteD\n0 noteF\n0 noteJ\n0 noteL\n", "0.5 D\n0.93 D\n0.93 K\n0.98 F\n1.01 L\n");

        Assert.Equal(new[] { "Good (Early)", "Perfect", "Perfect", "Perfect" }, log);
        Assert.Equal((3, 1, 0, 4), (pro.Perfect, pro.Good, pro.Miss, pro.Combo));
    }

    [Fact]
    public void TypeTwoNoteUnderAutoPlayCountsPerfectOnReachingTheLineAndOnce()
    {
        // Set before Play and cleared again by the constructor for the other tests.
        pro.AutoPlay = true;
        var log = Play("0 noteD2\n0 noteF2\n0 noteJ2\n", "1.01 J\n");

        Assert.Equal(new[] { "Perfect", "Perfect", "Perfect" }, log);
        Assert.Equal((3, 0, 3), (pro.Perfect, pro.Miss, pro.Combo));
    }

    [Fact]
    public void TypeTwoNoteCountsEarlyPerfectLateOrMissAndTheLaneJudgesItsNotesInTurn()
    {
        var log = Play("0 noteD2\n0 noteF2\n0 noteJ2\n0 noteK2\n2 noteL2\n2.1 noteL2\n",
            "0.5 D\n0.93 D\n1.01 F\n1.11 J\n3.02 L\n3.09 L\n");

        Assert.Equal(new[] { "Good (Early)", "Perfect", "Good (Late)", "Miss", "Perfect", "Perfect" }, log);
        // D Good, F Perfect, J Good, K Miss, then both L Perfect: 3 Perfect, 2 Good, 1 Miss, and a
        // combo of 2 from only the two hits after the Miss.
        Assert.Equal((3, 2, 1, 2), (pro.Perfect, pro.Good, pro.Miss, pro.Combo));
        Assert.Equal(3, GameObject.Find("MS(Clone)").transform.position.y);
    }

    [Fact]
    public void PlayerTouchingPlantCountsPerfectAndRemovesIt()
    {
        var player = Scene.Build(shippedChart);
        var plant = GameObject.Find("Plant");

        // Rock keeps the Untagged tag, so touching it must leave the tally and the Plant alone.
        plant.SendMessage("OnTriggerEnter", new GameObject("Rock").AddComponent<Collider>());
        // The frame is needed because Destroy only takes effect at a frame's end.
        Host.Frame();
        Assert.Equal((0, 0), (pro.Perfect, pro.Combo));
        Assert.Same(plant, GameObject.Find("Plant"));

        plant.SendMessage("OnTriggerEnter", player);
        Host.Frame();
        Assert.Equal((1, 1), (pro.Perfect, pro.Combo));
        Assert.Null(GameObject.Find("Plant"));
    }

    [Fact]
    public void PlayerTouchingZombieCountsMissResetsComboAndRemovesIt()
    {
        var player = Scene.Build(shippedChart);
        var zombie = GameObject.Find("Zombie");
        // Combo starts at 5 so that the reset to 0 can be seen.
        pro.Combo = 5;

        zombie.SendMessage("OnTriggerEnter", new GameObject("Rock").AddComponent<Collider>());
        Host.Frame();
        Assert.Equal((0, 5), (pro.Miss, pro.Combo));
        Assert.Same(zombie, GameObject.Find("Zombie"));

        zombie.SendMessage("OnTriggerEnter", player);
        Host.Frame();
        Assert.Equal((1, 0), (pro.Miss, pro.Combo));
        Assert.Equal(3, GameObject.Find("MS(Clone)").transform.position.y);
        Assert.Null(GameObject.Find("Zombie"));
    }

    [Fact]
    public void ComboRowsEachShowOneDigitOfTheCombo()
    {
        Scene.Build(shippedChart);
        pro.Combo = 407;

        // One frame runs the combo scripts' Start and Update, so 407 shows as 4, 0 and 7.
        Host.Frame();

        Assert.Equal(("4", "0", "7"), (Scene.Shown("Hundreds"), Scene.Shown("Tens"), Scene.Shown("Ones")));
    }

    [Fact]
    public void FilesCreatesTheSaveFolders()
    {
        var folder = Directory.CreateTempSubdirectory().FullName;
        var current = Environment.CurrentDirectory;
        try
        {
            // The current folder moves to a temporary one that is deleted afterwards, and it is
            // restored in finally.
            Environment.CurrentDirectory = folder;
            Scene.Build(shippedChart);

            // The Files component's Start runs in this first frame.
            Host.Frame();

            Assert.True(Directory.Exists("C://Program Files/Papaw Party/Rhythm/Score"));
        }
        finally
        {
            Environment.CurrentDirectory = current;
            Directory.Delete(folder, true);
        }
    }
}
