/*
 * Lets the mouse drag this object and, on release, either snaps it onto a drop place or sends it
 * back to where the drag began. 2D trigger events with an object named "DropPlace" set
 * isCorrectPlace, and OnMouseUp reads it. Once the object has snapped, alreadysticked stops any
 * further dragging.
 */
using UnityEngine;

public class DragInteraction : MonoBehaviour
{
    private Vector3 screenPoint;
    private Vector3 startPosition;
    public GameObject dropPlace_GO;

    private Vector3 dropPlacePosition;

    private bool isCorrectPlace;
    private bool alreadysticked;
    // Start is called before the first frame update
    void Start()
    {
        // Read once, so the snap target is where the drop place stood when Start ran.
        dropPlacePosition = dropPlace_GO.GetComponent<Transform>().position;
        isCorrectPlace = false;
        alreadysticked = false;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnMouseDown()
    {
        startPosition = gameObject.transform.position;
        screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
    }


    void OnMouseDrag()
    {
        if(alreadysticked)
        {
            Debug.Log("cnt drag anymore");
            return;
        }
        Debug.Log("Can Drag");
        // Reusing the depth recorded in OnMouseDown keeps the object at its starting distance from
        // the camera while it follows the pointer.
        Vector3 curScreenPoint = Camera.main.ScreenToWorldPoint(new Vector3(
           Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        transform.position = curScreenPoint;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.name == "DropPlace")
        {
            Debug.Log("the drag item get inside the drop place");
            isCorrectPlace = true;
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if(other.gameObject.name == "DropPlace")
        {
            isCorrectPlace = false;
        }
    }

    void OnMouseUp()
    {
        if(isCorrectPlace)
        {
            gameObject.transform.position = dropPlacePosition;
            alreadysticked = true;
        }else
        {
            gameObject.transform.position = startPosition;
        }
    }
}
