/*
 * Two-input logic gate that computes or, and, or nor of its inputs each frame, writes the result
 * to its output and tints its ColorSwap group red or green.
 */
using UnityEngine;

public class Gate : MonoBehaviour
{
    public InputGate InputA;
    public InputGate InputB;
    public Otput otput;
    public bool Interaktibol;
    int Out;
    public enum GateTyp
    {
        or,
        and,
        nor,
    }
    public GateTyp typ;
    private void OnMouseDrag()
    {
        // Mouse z is 0, so the point lands at camera depth; subtracting camera z moves it to z 0.
        if(Interaktibol) transform.localPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition) - new Vector3(0,0, Camera.main.transform.position.z);
    }
    private void Update()
    {
        // An input counts as on only when it equals exactly 1.
        if (typ == GateTyp.or) Out = or();
        if (typ == GateTyp.and) Out = and();
        if (typ == GateTyp.nor) Out = nor();
        otput.Valu = Out;
        // Requires a ColorSwap on the same object.
        GetComponent<ColorSwap>().color = Color.Lerp(Color.red, Color.green, Out);
    }
    int or()
    {
        if (InputA.input == 1 || InputB.input == 1) { return 1; }
        else { return 0; }
    }
    int and()
    {
        if (InputA.input == 1 && InputB.input == 1) { return 1; }
        else { return 0; }
    }
    int nor()
    {
        if (InputA.input == 1 || InputB.input == 1) { return 0; }
        else { return 1; }
    }
}
