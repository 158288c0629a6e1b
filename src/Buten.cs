/*
 * Clickable switch: a left click over it toggles each listed output, and its sprite turns red or
 * green.
 */
using System.Collections.Generic;
using UnityEngine;

public class Buten : MonoBehaviour
{
    public List<Otput> ote;
    private void OnMouseOver()
    {
        if (Input.GetMouseButtonDown(0))
        {
            for (int i = 0; i < ote.Count; i++)
            {
                // Values other than 0 and 1 are left unchanged.
                if (ote[i].Valu == 0) { ote[i].Valu = 1; }
                else if (ote[i].Valu == 1) { ote[i].Valu = 0; }
            }
        }
    }

    private void Update()
    {
        for (int i = 0; i < ote.Count; i++)
        {
            // Each pass overwrites the color, so only the last output's value shows.
            GetComponent<SpriteRenderer>().color = Color.Lerp(Color.red, Color.green, ote[i].Valu);
        }
    }
}
