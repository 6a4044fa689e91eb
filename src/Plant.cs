/*
 * On a trigger contact with a collider tagged with Tag, reports a Pure to pro and destroys this
 * object.
 */
using UnityEngine;

public class Plant : MonoBehaviour
{
    public string Tag = "Player";
    
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag(Tag))
        {
            pro.Pure();
            Debug.Log("Perfect");
            Destroy(this.gameObject);
        }
    }
}
