/*
 * Base class that draws a four-point right-angled wire with a LineRenderer from this object to
 * VigerPosishen, colored from red to green by the value.
 */
using UnityEngine;

public class WigerConekt : MonoBehaviour
{
    public LineRenderer Wiger;
    public Vector3 VigerPosishen = Vector3.zero;
    public void Conekt(Vector2 Direkshen, float Valu)
    {
        // A wire end exactly at the origin counts as unset and leaves the line as it was.
        if (VigerPosishen != Vector3.zero)
        {
            Wiger.positionCount = 4;
            Wiger.SetPosition(0, transform.position);
            // For vertical directions, the line runs to one unit beyond the end's height, across,
            // then to the end. For horizontal ones, it runs across to one unit beyond the end's x,
            // then along to it. Either way, the extra unit lies on this pin's side.
            if (Direkshen.x == 0)
            {
                Wiger.SetPosition(1, new Vector3(transform.position.x + Direkshen.x, Direkshen.y + VigerPosishen.y, 0));
                Wiger.SetPosition(2, new Vector3(VigerPosishen.x + Direkshen.x, Direkshen.y + VigerPosishen.y, 0));
            }
            else
            {
                Wiger.SetPosition(1, new Vector3(VigerPosishen.x + Direkshen.x, Direkshen.y + transform.position.y, 0));
                Wiger.SetPosition(2, new Vector3(VigerPosishen.x + Direkshen.x, Direkshen.y + VigerPosishen.y, 0));
            }
            Wiger.SetPosition(3, VigerPosishen);
            Wiger.endColor = Color.Lerp(Color.red, Color.green, Valu);
            Wiger.startColor = Color.Lerp(Color.red, Color.green, Valu);
        }
       
    }

}
