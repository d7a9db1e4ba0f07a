/*
 * Lets one finger drag the building most recently created by SetItem across the ground, moving the
 * camera on this same object along with it. SetItem must have run before the first drag, since the
 * Moved case writes to currentBuilding.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class BuildingPlacement : MonoBehaviour
{
    Transform currentBuilding;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.touchCount > 0)
        {
            Touch tap = Input.GetTouch(0);
            Vector3 touchedPos;
            switch (tap.phase)
            {
                case TouchPhase.Began:
            touchedPos = tap.position;
            break;
            case TouchPhase.Moved:
            // The camera's own height is the depth passed to ScreenToWorldPoint.
            touchedPos = new Vector3(tap.position.x, tap.position.y, transform.position.y);
            Camera cam = GetComponent<Camera>();
            Vector3 worldPos = cam.ScreenToWorldPoint(touchedPos);
            // World x is halved and world y is scaled by five onto the ground plane: a touch at
            // world (4, 2) puts the building at (2, 0, 10), and the camera follows to the same x
            // and z.
            currentBuilding.position = new Vector3(worldPos.x / 2, 0f, worldPos.y *5);
            GetComponent<Camera>().transform.position = new Vector3(worldPos.x / 2, transform.position.y, worldPos.y *5);
            break;
           case TouchPhase.Stationary:
                    break;
            }
        }

    }

    public void SetItem(GameObject building)
    {
        currentBuilding = Instantiate(building, new Vector3(0f, 0f, 0f), Quaternion.identity).transform;
        // Recentres the camera at x 0 and z -30 and keeps its height.
        GetComponent<Camera>().transform.position = new Vector3(0, GetComponent<Camera>().transform.position.y, -30);
    }
}
