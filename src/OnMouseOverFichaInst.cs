/*
 * Clears a flag on the first hover. Only Start sets the flag to true, and OnMouseExit does
 * nothing, so the flag stays false after that first hover.
 */
using Mirror;
using UnityEngine;

public class OnMouseOverFichaInst : MonoBehaviour
{
    private Vector3 initialPosition;
    private Vector3 initialScale;
    private bool enabled;
    private Vector2 lastMousePosition;
    private bool waiting;
    private GameObject clonepiece;

    private float offsetTime = 1f;

    // Use this for initialization
    void Start()
    {
        enabled = true;
        waiting = false;
    }

    void OnMouseOver()
    {
        if (enabled)
        {
            enabled = false;
        }
    }

    void OnMouseExit()
    {
    }

}
