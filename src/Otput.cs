/*
 * Output pin that the player wires to an InputGate by pressing on it and dragging. While dragging,
 * the wire end follows the mouse and snaps to the nearest registered input within half a unit,
 * unplugging the pin it replaces; releasing the button keeps the last connection. Each frame it
 * redraws the wire through Conekt, picking a direction from the larger offset, and pushes Valu
 * into the connected input.
 */
using System.Collections.Generic;
using UnityEngine;

public class Otput : WigerConekt
{
    public Transform ConekTo;
    public int Valu;
    public List<Transform> Inputs;
    public bool Interaktibol;
    bool CreateWiger;
    
    private void OnMouseDown()
    {
        if (Interaktibol)
        {
            // Holds the GM list itself, so inputs added later are seen too.
            Inputs = GameObject.Find("GM").GetComponent<GM>().Inputs;
            CreateWiger = true;
        }
       
    }
    private void Update()
    {
        if (CreateWiger)
        {
            // The end follows the mouse unless a nearby input snaps it below.
            VigerPosishen = Camera.main.ScreenToWorldPoint(Input.mousePosition) - new Vector3(0, 0, Camera.main.transform.position.z);
            for (int i = 0; i < Inputs.Count; i++)
            {
                float distance = Vector3.Distance(Inputs[i].position, VigerPosishen);
                if (distance < 0.5f)
                {
                    // Only a closer input replaces the current one, so pins at 0.3 and 0.4 keep
                    // the 0.3 one.
                    if (ConekTo == null || distance < Vector3.Distance(ConekTo.position, VigerPosishen))
                    {
                        if (ConekTo != null) { ConekTo.GetComponent<InputGate>().IsConekted = false; }
                        ConekTo = Inputs[i];
                        VigerPosishen = ConekTo.position;
                        ConekTo.GetComponent<InputGate>().IsConekted = true;
                    }
                }
            }
        }
        else
        {
            if(ConekTo!=null)VigerPosishen = ConekTo.position;
        }

        if (Input.GetMouseButtonUp(0))
        {
            CreateWiger = false;
        }

        // The larger axis offset from the wire end to this pin sets the direction; its sign points
        // back toward this pin.
        if (Mathf.Abs(transform.position.x - VigerPosishen.x) > Mathf.Abs(transform.position.y - VigerPosishen.y))
        {
            if (transform.position.x - VigerPosishen.x > 0) Conekt(new Vector2(1, 0), Valu);
            else Conekt(new Vector2(-1, 0), Valu);
        }
        else if(transform.position.y - VigerPosishen.y > 0) Conekt(new Vector2(0, 1), Valu);
        else Conekt(new Vector2(0, -1), Valu);
        // Overwrites the input every frame, so a connected pin never drops to 0 on its own.
        if (ConekTo != null) { ConekTo.GetComponentInChildren<InputGate>().input = Valu; }
        GetComponent<SpriteRenderer>().color = Color.Lerp(Color.red, Color.green, Valu);
    }
}
