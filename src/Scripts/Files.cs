/*
 * Creates three nested folders under Program Files when the component starts.
 * Directory.CreateDirectory also builds any missing parent folders and treats an existing folder
 * as no error.
 */
using UnityEngine;
using System.IO;

public class Files : MonoBehaviour
{
    private string PartyPath = "C://Program Files/Papaw Party";
    private string RhythmPath = "C://Program Files/Papaw Party/Rhythm";
    private string ScorePath = "C://Program Files/Papaw Party/Rhythm/Score";
    
    void Start()
    {
        Directory.CreateDirectory(PartyPath);
        Directory.CreateDirectory(RhythmPath);
        Directory.CreateDirectory(ScorePath);
    }

    void Update()
    {
        
    }
}
