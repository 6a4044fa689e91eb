/*
 * On a trigger contact with a collider tagged with Tag, counts a Miss, resets Combo, clones the
 * object named MS at (0, 3, 0) and destroys this object.
 */
using UnityEngine;

public class Zombie : MonoBehaviour
{
    public string Tag = "Player";
    
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag(Tag))
        {
            Debug.Log("Miss");
            pro.Miss++;
            pro.Combo = 0;
            Instantiate(GameObject.Find("MS"),new Vector3(0,3,0), Quaternion.identity);
            Destroy(this.gameObject);
        }
    }
}
