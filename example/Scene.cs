// The host's part that Unity does for the game: it builds the scene that Unity would load, and runs its frames.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Scene
{
    /// <summary>
    /// Lane i is placed at y = 2 - i, so D sits at 2 and L at -2.
    /// </summary>
    static readonly string[] lanes = { "D", "F", "J", "K", "L" };

    // Returns the Player's collider.
    public static Collider Build(string chart)
    {
        for (int i = 0; i < lanes.Length; i++)
            new GameObject(lanes[i]).transform.position = new Vector3(0, 2 - i, 0);
        foreach (var lane in lanes)
        {
            // Each lane gets two template objects, such as noteD and noteD2, whose component type
            // has the object's own name; write later finds these by name to clone them.
            new GameObject("note" + lane).AddComponent(typeof(pro).Assembly.GetType("note" + lane));
            new GameObject("note" + lane + "2").AddComponent(typeof(pro).Assembly.GetType("note" + lane + "2"));
        }
        new GameObject("MS");
        new GameObject("Combo").AddComponent<combo>().digitParent = Row("Hundreds");
        new GameObject("Combo").AddComponent<comboTens>().digitParent = Row("Tens");
        new GameObject("Combo").AddComponent<comboOnes>().digitParent = Row("Ones");
        new GameObject("Files").AddComponent<Files>();
        new GameObject("Plant").AddComponent<Plant>();
        new GameObject("Zombie").AddComponent<Zombie>();
        new GameObject("write").AddComponent<write>().chartPath = chart;
        return new GameObject("Player") { tag = "Player" }.AddComponent<Collider>();
    }

    // Plays the chart with the timed input, one event a line: seconds, then a key letter, Plant or Zombie.
    public static void Play(string chart, TextReader input)
    {
        var player = Build(chart);
        var events = input.ReadToEnd().Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
            .Select(line => line.Split(' ')).ToList();
        // Play runs until 1.5 s past the latest time in either the chart or the input: a chart
        // ending at 2.1 and input ending at 3.09 give an end of 4.59.
        float end = File.ReadLines(chart).Select(line => line.Split(' ')).Concat(events).Max(e => Seconds(e[0])) + 1.5f;
        int next = 0;
        while (Time.time < end)
        {
            // Events must be in time order, and each fires in the frame nearest its time: 0.93 is
            // not due in frame 92 (0.92 + 0.005 = 0.925) but fires in frame 93.
            for (; next < events.Count && Seconds(events[next][0]) < Time.time + Time.deltaTime / 2; next++)
            {
                var what = events[next][1];
                // A one-letter name is a key held down for this frame only; any other names an
                // object that gets OnTriggerEnter with the Player's collider, skipped if no active
                // object has that name.
                if (what.Length == 1)
                    Host.Press(Enum.Parse<KeyCode>(what));
                else
                    GameObject.Find(what)?.SendMessage("OnTriggerEnter", player);
            }
            Host.Frame();
        }
    }

    // The names of a digit row's active children: the digit it shows.
    public static string Shown(string row)
    {
        var parent = GameObject.Find(row).transform;
        return string.Concat(Enumerable.Range(0, parent.childCount).Select(parent.GetChild)
            .Where(child => child.gameObject.activeSelf).Select(child => child.gameObject.name));
    }

    static GameObject Row(string name)
    {
        var row = new GameObject(name);
        // Digits 1 to 10 yield the names 1 to 9 and then 0, so child k stands for digit (k + 1) %
        // 10.
        for (int digit = 1; digit <= 10; digit++)
            new GameObject((digit % 10).ToString()).transform.SetParent(row.transform);
        return row;
    }

    /// <summary>
    /// The invariant culture makes 0.93 parse the same under any locale.
    /// </summary>
    static float Seconds(string text) => float.Parse(text, CultureInfo.InvariantCulture);
}
