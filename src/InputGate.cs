/*
 * Input pin that registers itself with the GM object at start so wires can find it, and shows red
 * or green.
 */
using UnityEngine;

public class InputGate : MonoBehaviour
{
    public int input;
    public bool IsConekted;
    private void Start()
    {
        GameObject.Find("GM").GetComponent<GM>().Inputs.Add(transform);
    }
    private void Update()
    {
        GetComponent<SpriteRenderer>().color = Color.Lerp(Color.red, Color.green, input);
        // Wires set input each frame; unplugged pins fall back to 0.
        if (!IsConekted) { input = 0; }
    }
}
