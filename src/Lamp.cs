/*
 * Light that fades from its starting sprite color to white as its input pin goes from 0 to 1.
 */
using UnityEngine;

public class Lamp : MonoBehaviour
{
    public InputGate input;
    Color StartColor;
    private void Start()
    {
        // Captured once, so the unlit color is the sprite's color at start.
        StartColor = GetComponent<SpriteRenderer>().color;
    }
    private void Update()
    {
        GetComponent<SpriteRenderer>().color = Color.Lerp(StartColor, Color.white, input.input);

    }
}
