/*
 * Pressing Space runs a truth-table test that applies the InputTest rows to the listed outputs
 * from last to first. Each step comes once Timer passes 0.25, which takes about ten fixed steps.
 * After each step the lamps are compared digit by digit with the matching OtputTest row, and
 * matches are counted into score, which is copied to the GM on this object every frame.
 */
using System.Collections.Generic;
using UnityEngine;

public class Tabel : MonoBehaviour
{
    public List<Lamp> Cheke;
    public List<Otput> Inputs;
    public List<string> InputTest;
    public List<string> OtputTest;
    public int Test;
    public float Timer;
    public bool Rune;
    public float score;

    private void FixedUpdate()
    {
        if (Rune)
        {
            if (Test <= -2) { Rune = false; }
            Timer += 0.025f;
            if (Timer > 0.25f)
            {
                // Checks the row applied on the previous step: with 3 rows Test goes 2, 1, 0, -1,
                // -2, applying row 2, then checking 2 and applying 1, checking 1 and applying 0,
                // and finally checking 0.
                if (Test < InputTest.Count - 1)
                {
                    // Each character is one digit, one per lamp in order.
                    char[] cheki = OtputTest[Test + 1].ToCharArray();
                    for (int i = 0; i < Cheke.Count; i++)
                    {
                        if (int.Parse(cheki[i].ToString()) == Cheke[i].input.input) { score++; }
                    }
                }
                if (Test > -1)
                {
                    char[] inputRow = InputTest[Test].ToCharArray();
                    for (int i = 0; i < Inputs.Count; i++)
                    {
                        Inputs[i].Valu = int.Parse(inputRow[i].ToString());
                    }

                }
                // When Test reaches -2, the next fixed step stops the run.
                Test--;
                Timer = 0;
            }
        }
    }
    private void Update()
    {
        if(Input.GetKeyDown(KeyCode.Space))
        {
            Test = InputTest.Count - 1;
            Rune = true;
            score = 0;
        }
        // Copied every frame, so GM sees the running score.
        GetComponent<GM>().score=score;    
    }
}
