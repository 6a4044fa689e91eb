using UnityEngine;
using System.IO;

public class Files : MonoBehaviour
{
    private string Path = "C://Program Files/Papaw Party";
    private string Path2 = "C://Program Files/Papaw Party/Rhythm";
    private string Path3 = "C://Program Files/Papaw Party/Rhythm/Score";
    
    void Start()
    {
        System.IO.Directory.CreateDirectory(Path);
        System.IO.Directory.CreateDirectory(Path2);
        System.IO.Directory.CreateDirectory(Path3);
    }

    void Update()
    {
        
    }
}
