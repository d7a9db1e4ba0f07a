/*
 * Slides a panel along z between a hidden depth (-4) and a shown depth (0), depending on where the
 * mouse is on screen.
 */
using UnityEngine;

public class OnMouseOverMisFichasPanel : MonoBehaviour
{
    private Vector3 positionHide;
    private Vector3 positionShow;
    private float speed = 10;

    void Start()
    {
        positionHide = new Vector3(this.transform.position.x, this.transform.position.y, -4f);
        positionShow = new Vector3(this.transform.position.x, this.transform.position.y, 0f);
        transform.position = positionHide;
    }

    void Update()
    {
        // The show zone is the bottom 30% of the screen without the rightmost 5%; at 1920×1080
        // that is x in (0, 1824] and y in (0, 324].
        if (Input.mousePosition.y > 0 && Input.mousePosition.y <= Screen.height * .3f
            && Input.mousePosition.x > 0 && Input.mousePosition.x <= Screen.width - Screen.width * .05f)
        {
            // MoveTowards moves at most speed × deltaTime units per frame, so the 4-unit trip
            // takes about 0.4 s at speed 10.
            transform.position = Vector3.MoveTowards(transform.position, positionShow, Time.deltaTime * speed);
        }
        else
        {
            transform.position = Vector3.MoveTowards(transform.position, positionHide, Time.deltaTime * speed);
        }
    }
}
