/*
 * Tracks the level score against a target: the score bar is scaled by their ratio each frame, and
 * NextLevel loads the next scene in build order once the target is reached.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GM : MonoBehaviour
{
    /// <summary>
    /// Filled by each InputGate at start; Otput reads it to find wire ends.
    /// </summary>
    public List<Transform> Inputs;
    public float score;
    public float RekierdScore;
    public Transform ScoreViuliser;
    private void Update()
    {
        ScoreViuliser.localScale = Vector3.one * (score / RekierdScore);
    }
    public void NextLevel()
    {
        if (score >= RekierdScore) { SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1); }       
    }
}
