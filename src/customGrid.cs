using UnityEngine;

public class customGrid : MonoBehaviour
{
    public GameObject target;
    public GameObject structure;
    Vector3 truePos;
    public float gridSize;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Runs in LateUpdate so it reads the target after this frame's Update moves. Floor rounds
    /// down: with gridSize 2, 3.9 becomes 2 and -0.1 becomes -2.
    /// </summary>
    void LateUpdate()
    {
        truePos.x = Mathf.Floor(target.transform.position.x / gridSize) * gridSize;
        truePos.y = Mathf.Floor(target.transform.position.y / gridSize) * gridSize;
        truePos.z = Mathf.Floor(target.transform.position.z / gridSize) * gridSize;
        structure.transform.position = truePos;
    }

}
