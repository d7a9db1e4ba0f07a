/*
 * Hides the system pointer and moves this sprite to the mouse, one unit in front of the main
 * camera, showing the hand sprite from a left-button press until its release.
 */
using UnityEngine;

public class MouseCursor3 : MonoBehaviour
{
    SpriteRenderer rend;
    public Sprite handCursor;
    public Sprite normalCursor;
    // Start is called before the first frame update
    void Start()
    {
        Cursor.visible = false;
        rend = GetComponent<SpriteRenderer>();
        rend.sprite = normalCursor;
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 mousePos =  Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 1));
        transform.position = mousePos;
        if (Input.GetMouseButtonDown(0))
        {
            rend.sprite = handCursor;
        }
        else if (Input.GetMouseButtonUp(0))
        {
            rend.sprite = normalCursor;
        }
    }
}
