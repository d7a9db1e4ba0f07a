/*
 * Scrolls this object in x and z when the mouse sits near a screen edge, and stops once a position
 * limit on that axis is reached.
 */
using UnityEngine;
public class TablaFollow : MonoBehaviour
{
    private float xx;
    private float yy;
    private float speed = 1.0f;
    void Start()
    {
        xx = 0;
        yy = 0;
    }

    void FixedUpdate()
    {
        Vector2 mousePos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        xx = 0;
        yy = 0;
        // The central region spans above 12% up to 95% of the width and above 5% up to 90% of the
        // height; while the mouse is inside it nothing moves.
        if ((Input.mousePosition.y > (Screen.height * 0.05f)) && (Input.mousePosition.y <= (Screen.height - (Screen.height * 0.1f))) && (Input.mousePosition.x > (Screen.width * 0.12f)) && (Input.mousePosition.x <= Screen.width - (Screen.width * 0.05f)))
        {

        }
        else
        {
            // The left edge pushes towards +x and the bottom edge towards +z. Each limit is
            // checked against the current position before moving.
            if (Input.mousePosition.x < (Screen.width * 0.12f) && transform.position.x < 11)
                xx = 1;
            if (Input.mousePosition.x >= (Screen.width - (Screen.width * 0.05f)) && transform.position.x > -7)
                xx = -1;
            if (Input.mousePosition.y < (Screen.height * 0.05f) && transform.position.z < 16)
                yy = 1;
            if (Input.mousePosition.y >= (Screen.height - (Screen.height * 0.1f)) && transform.position.z > -7)
                yy = -1;
            // Each step moves at most Time.deltaTime times speed towards a point 1.3 units away,
            // or about one unit per second with speed 1.
            transform.position = Vector3.MoveTowards(transform.position, new Vector3(transform.position.x + (xx * 1.3f), transform.position.y, transform.position.z + (yy * 1.3f)), Time.deltaTime * speed);
        }
    }
}
