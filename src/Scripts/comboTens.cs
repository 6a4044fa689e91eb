/*
 * Shows the tens digit of pro.Combo. Each frame it hides every child of digitParent and activates
 * the one child for that digit. The children are read once in Start.
 */
using UnityEngine;

public class comboTens : MonoBehaviour
{
    public GameObject digitParent;
    private GameObject[] digitObjects;

    private void Start()
    {
        digitObjects = new GameObject[digitParent.transform.childCount];
        for (int a = 0; a < digitParent.transform.childCount; a++)
        {
            digitObjects[a] = digitParent.transform.GetChild(a).gameObject;
        }
    }

    private void Update()
    {
        // Example: Combo 347 gives 4, which activates child index 3. Digit 0 activates the last
        // child, so the children run 1 to 9, then 0.
        var digit = pro.Combo / 10 % 10;
        for (int b = 0; b < digitObjects.Length; b++)
        {
            digitObjects[b].SetActive(false);
        }
        if (digit == 0)
        {
            digitObjects[digitObjects.Length - 1].SetActive(true);
        }
        else
        {
            digitObjects[digit - 1].SetActive(true);
        }
    }
}
