using UnityEngine;

/// <summary>
/// Lets an object with a collider be dragged by the mouse across the x/z plane.
/// </summary>
public class DragInteractionAplic : MonoBehaviour
{
    private Vector3 screenPoint;
    private Vector3 startPosition;

    // Start is called before the first frame update
    void Start()
    {
        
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

        Vector3 curScreenPoint = Camera.main.ScreenToWorldPoint(new Vector3(
           Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        // Height is pinned at 0.6, so the drag changes only x and z.
        transform.position = new Vector3(curScreenPoint.x, 0.6f, curScreenPoint.z);
    }
}
