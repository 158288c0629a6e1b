/*
 * Slides toward FinelPosishen while its input pin is on and back to its start when off, tinted by
 * the input.
 */
using UnityEngine;

public class MovebolPlatform : MonoBehaviour
{
    public InputGate input;
    public Vector3 FinelPosishen;
    public float Sped;
    Vector3 OridenalPosishen;
    private void Start()
    {
        OridenalPosishen = transform.position;
    }
    private void Update()
    {
        // The fraction grows with distance, so it moves fast when far and slows near the goal;
        // distance 2, Sped 1, deltaTime 0.02 covers 4% of the gap.
        if (input.input == 0) { transform.position = Vector3.Lerp(transform.position, OridenalPosishen, Vector3.Distance(transform.position, OridenalPosishen) * Sped * Time.deltaTime); }
        else { transform.position = Vector3.Lerp(transform.position, FinelPosishen, Vector3.Distance(transform.position, FinelPosishen) * Sped * Time.deltaTime); }

            GetComponent<SpriteRenderer>().color = Color.Lerp(Color.red, Color.green, input.input);
    }
}
