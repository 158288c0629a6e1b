/*
 * Every frame, copies one color onto each listed sprite renderer, so one field recolors a whole
 * group.
 */
using System.Collections.Generic;
using UnityEngine;

public class ColorSwap : MonoBehaviour
{
    public List<SpriteRenderer> ColordCoponets;
    public Color color;
    private void Update()
    {
        for (int i = 0; i < ColordCoponets.Count; i++)
        {
            ColordCoponets[i].color = color;

        }
    }
}
