using UnityEngine;

public class SnapToGrid : MonoBehaviour
{
    public float grid = 6.65f;
    float x;
    float y;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // A grid of 0 or less turns snapping off.
        if (grid > 0)
        {
            var f = 1f / grid;
            // Rounds to the nearest multiple of grid. With 6.65, x 10 becomes round(1.504) × 6.65
            // = 13.3.
            x = Mathf.Round(transform.position.x * f) / f;
            y = Mathf.Round(transform.position.z * f) / f;
            transform.position = new Vector3(
                x,
                transform.position.y,
                y);
        }
    }
}
