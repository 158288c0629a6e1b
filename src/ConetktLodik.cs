/*
 * Draws a wire from this object to a target each frame and pushes its own value into the target's
 * output.
 */
using UnityEngine;

public class ConetktLodik : MonoBehaviour
{
    public LineRenderer Wiger;
    public Transform ConekTo;
    public int Valu;
    /// <summary>
    /// Keeps the last target position, so the wire stays there if the target is cleared.
    /// </summary>
    Vector3 VigerPosishen = Vector3.zero;

    public void Update()
    {
        if (ConekTo != null) { VigerPosishen = ConekTo.position; }

        Wiger.positionCount = 4;
        Wiger.SetPosition(0, transform.position);
        // The bracket goes to half a unit above the target, across, then down to it.
        Wiger.SetPosition(1, new Vector3(transform.position.x, 0.5f + VigerPosishen.y, 0));
        Wiger.SetPosition(2, new Vector3(VigerPosishen.x, 0.5f + VigerPosishen.y, 0));
        Wiger.SetPosition(3, VigerPosishen);

        // Valu 0 gives red and 1 green; Lerp clamps any other value to an end.
        Wiger.endColor = Color.Lerp(Color.red, Color.green, Valu);
        Wiger.startColor = Color.Lerp(Color.red, Color.green, Valu);

        if (ConekTo != null) { ConekTo.GetComponentInChildren<Otput>().Valu = Valu; }

        GetComponent<SpriteRenderer>().color = Color.Lerp(Color.red, Color.green, Valu);

    }
}
