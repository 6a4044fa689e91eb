/*
 * Spawns the chart's notes over time. Each chart line reads seconds then a template name, and once
 * that many seconds have passed since Start, the same-named type's CID is raised and the named
 * template object is cloned.
 */
using UnityEngine;
using System.Globalization;
using System.IO;

public class write : MonoBehaviour
{
    public static int pro = 0;
    public string chartPath;
    private string[] lines;
    private int next = 0;
    private float startTime;

    private void Start()
    {
        pro = 1;
        lines = File.ReadAllLines(chartPath);
        startTime = Time.time;
    }

    private void Update()
    {
        // Lines must be in time order, since the loop stops at the first line not yet due; several
        // lines due in one frame all spawn in that frame.
        while (next < lines.Length && float.Parse(lines[next].Split(' ')[0], CultureInfo.InvariantCulture) <= Time.time - startTime)
        {
            string template = lines[next++].Split(' ')[1];
            var CID = System.Type.GetType(template).GetField("CID");
            CID.SetValue(null, (int)CID.GetValue(null) + 1);
            Instantiate(GameObject.Find(template));
        }
    }
}
