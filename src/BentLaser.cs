/*
 * Draws an aiming line from the launcher. By default it is a straight stub of fixed length; while
 * prediction is on, it is a ballistic arc stepped forward under gravity that stops at the first
 * collider. Update picks the mode each frame, and TogglePrediction switches it, restoring the
 * two-vertex layout the straight stub relies on.
 */
using System.Collections.Generic;
using UnityEngine;

public class BentLaser : MonoBehaviour
{
    public float fireStrenght;
    public bool noPrediction;
    public Transform launcher;

    LineRenderer linerenderer;
    List<Vector3> positions;

    bool predict;

    [Range(1, 60)]
    public int iterations = 2;
    [Range(0, 1)]
    public float displayLength = 0.2f;
    public Color indicatorColor = new Color(1, 1, 1, 0.25f);
    public float unpredictedLength = 1.5f;

    void Awake ()
    {
        linerenderer = GetComponent<LineRenderer>();
        linerenderer.SetVertexCount(2);
        linerenderer.SetColors(indicatorColor, new Color(1, 1, 1, 0f));
        positions = new List<Vector3>();
    }
	
	void Update ()
    {
        if (!noPrediction && predict)
        {
            CalculatePath();
        }
        else
        {
            CalculateLine();
        }
    }

    void CalculatePath()
    {
        positions.Clear();
        positions.Add(launcher.position);


        // Treated as the initial velocity, which gravity then updates after each step.
        Vector3 startForce = fireStrenght * launcher.forward;

        // With iterations 30 and displayLength 0.2 the bound is 6, so at most five stepped points
        // follow the launcher point.
        for (int i = 1; i < (int)(displayLength * iterations); i++)
        {
            Vector3 lastPosition = positions[positions.Count - 1];

            // Constant-acceleration step p + v·dt + ½·g·dt², with dt = 1/iterations.
            Vector3 newPosition = lastPosition + startForce / iterations + 0.5f * Physics.gravity * Mathf.Pow((1.0f / iterations), 2);

            startForce = startForce + Physics.gravity / iterations;

            RaycastHit hit;

            // Casts along the segment just stepped; on a hit the new point is dropped and the arc
            // ends short of the obstacle.
            bool lineHits = Physics.Raycast(lastPosition, newPosition - lastPosition, out hit, Vector3.Distance(newPosition, lastPosition));
            if (lineHits)
            {
                break;
            }
            else
            {
                positions.Add(newPosition);
            }
        }

        linerenderer.SetVertexCount(positions.Count);
        linerenderer.SetPositions(positions.ToArray());
    }

    void CalculateLine()
    {
        // Writes only two vertices, so the count must already be 2, as Awake and
        // TogglePrediction(false) set it.
        linerenderer.SetPosition(0, launcher.position);
        linerenderer.SetPosition(1, launcher.position + launcher.forward * unpredictedLength);
    }

    public void TogglePrediction(bool predict)
    {
        // Has no effect when noPrediction is set, so the straight line stays in use.
        if (!noPrediction)
        {
            if (predict)
            {
                this.predict = true;
            }
            else
            {
                linerenderer.SetVertexCount(2);
                this.predict = false;
            }
        }
    }
}
