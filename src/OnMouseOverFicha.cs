/*
 * Enlarges a piece to a fixed scale and moves it up one unit and three units along z while the
 * pointer is over it, then puts it back when the pointer leaves. The enabled flag makes
 * OnMouseOver save the starting scale and position only once per hover, and OnMouseExit restores
 * them and sets the flag again.
 */
using UnityEngine;

/**
 * Hacer un scall up a las fichas de abajo o apto
 */
public class OnMouseOverFicha : MonoBehaviour
{
    private Vector3 initialPosition;
    private Vector3 initialScale;
    private bool enabled;
    private Vector2 lastMousePosition;
    private bool waiting;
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
            initialScale = transform.localScale;
            initialPosition = transform.position;
            transform.localScale = new Vector3(3f, 3.5f, .3f);
            transform.position = new Vector3(transform.position.x, transform.position.y + 1, transform.position.z + 3f);
        }
    }

    void OnMouseExit()
    {
        // Each exit also switches this object's BoxCollider back on.
        GetComponent<BoxCollider>().enabled = true;
        transform.localScale = initialScale;
        transform.position = initialPosition;
        enabled = true;
    }

}
