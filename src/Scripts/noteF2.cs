/*
 * Moves a note along the F lane and judges it. Each frame it places the note from elapsed time,
 * then counts a Miss after 1.2 seconds or reports Pure or Great to pro, and destroys itself. The
 * static fields ID, CID and IDt are shared by all noteF2 instances, and only the note whose RID
 * equals ID answers the F key.
 */
using UnityEngine;

public class noteF2 : MonoBehaviour
{
    public static int CID = 0;
    public static int ID = 1;
    public static int IDt = -1;
    int RID = noteF2.CID;
    int Pro = write.pro;
    private float noteX;
    private float startX;		
    private float noteY;
    private float time;
    private float startTime;
    public float initialSpeed;
    public float moveDuration = 1f;
    private float targetX;
  
    private void Start()
    {
        // Example: lane F at x = 2 gives startX = -13 and noteX = -28.
        startX = GameObject.Find("F").transform.position.x - 15;
        transform.position = new Vector2(startX, 0);
        startTime = Time.time;
        noteX = startX-15;
    }

    private void Update()
    {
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
                // Uses the same per-second rate the Lerp used, so the note keeps moving without a
                // jump once t reaches 1.
                float speed = (targetX-startX) / moveDuration;
                noteX += speed * Time.deltaTime;
            }
        }
        noteY = GameObject.Find("F").transform.position.y;
        transform.position = new Vector2(noteX, noteY);
        // Resets Combo and clones the object named MS at (0, 3, 0).
        if (time >= 1.2)
        {
            Debug.Log("Miss");
            noteF2.IDt = 1;
            pro.Miss++;
            pro.Combo = 0;
            Instantiate(GameObject.Find("MS"),new Vector3(0,3,0), Quaternion.identity);
            Destroy(this.gameObject);
        }
        if (time >= 1 && pro.AutoPlay)
        {
            pro.Pure();
            Debug.Log("Perfect");
            noteF2.IDt = 1;
            Destroy(this.gameObject);
        }
        else if (Input.GetKeyDown(KeyCode.F) && noteF2.ID==RID)
        {
            if (time >= 0.9 && time < 0.95)
            {
                pro.Great();
                Debug.Log("Good (Early)");
                noteF2.IDt = 1;
                Destroy(this.gameObject);
            }
            else if (time >= 0.95 && time <= 1.05)
            {
                pro.Pure();
                Debug.Log("Perfect");
                noteF2.IDt = 1;
                Destroy(this.gameObject);
            }
            else if (time > 1.05 && time <= 1.2)
            {
                pro.Great();
                Debug.Log("Good (Late)");
                noteF2.IDt = 1;
                Destroy(this.gameObject);
            }
        }
        // Destroy waits until the end of the frame, so this still runs after a resolve. The next
        // noteF2 Update that takes IDt from 1 to 0 advances ID.
        if (noteF2.IDt == 0)
        {
            noteF2.ID++;
        }
    }
}
