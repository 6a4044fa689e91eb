/*
 * Moves a note along the D lane and scores it. Each frame it places the note from elapsed time,
 * then reports Pure or Great to pro and destroys itself. The static fields ID, CID and IDt are
 * shared by all noteD instances.
 */
using UnityEngine;

public class noteD : MonoBehaviour
{
    public static int CID = 0;
    public static int ID = 1;
    public static int IDt = -1;
    int RID = noteD.CID;
    /// <summary>
    /// Read once at construction. While it is 0, time stays 0 and no timing branch fires.
    /// </summary>
    int Pro = write.pro;
    private float noteX;
    private float startX;		
    private float noteY;
    private float time;
    private float startTime;
    private float initialSpeed;
    public float moveDuration = 1f;
    private float targetX;
  
    private void Start()
    {
        // Example: lane D at x = 2 gives startX = 32 and noteX = 62.
        startX = GameObject.Find("D").transform.position.x + 30;
        transform.position = new Vector2(startX, 0);
        startTime = Time.time;
        noteX = startX+30;
    }

    private void Update()
    {
        // Shared counter: a resolve sets it to 1, and the next noteD Update to run takes it to 0
        // and advances ID once.
        IDt--;
        if (Pro!=0)
        {
            time = Time.time - startTime;
            if (time < moveDuration)
            {
                float t = time / moveDuration;
                noteX = Mathf.Lerp(startX, targetX, t);
            }
            else
            {
                noteX += initialSpeed * Time.deltaTime;
            }
        }
        noteY = GameObject.Find("D").transform.position.y;
        transform.position = new Vector2(noteX, noteY);
        // This catches any time of one second or more. A D press, which counts only when ID equals
        // RID, is therefore judged only below one second, as an early Great or a Perfect.
        if (time >= 1)
        {
            pro.Pure();
            Debug.Log("Perfect");
            noteD.IDt = 1;
            Destroy(this.gameObject);
        }
        else if (time == 100 && pro.AutoPlay)
        {
            pro.Pure();
            Debug.Log("Perfect");
            noteD.IDt = 1;
            Destroy(this.gameObject);
        }
        else if (Input.GetKeyDown(KeyCode.D) && noteD.ID==RID)
        {
            if (time >= 0.9 && time < 0.95)
            {
                pro.Great();
                Debug.Log("Good (Early)");
                noteD.IDt = 1;
                Destroy(this.gameObject);
            }
            else if (time >= 0.95 && time <= 1.05)
            {
                pro.Pure();
                Debug.Log("Perfect");
                noteD.IDt = 1;
                Destroy(this.gameObject);
            }
            else if (time > 1.05 && time <= 1.2)
            {
                pro.Great();
                Debug.Log("Good (Late)");
                noteD.IDt = 1;
                Destroy(this.gameObject);
            }
        }
        if (noteD.IDt == 0)
        {
            noteD.ID++;
        }
    }
}
