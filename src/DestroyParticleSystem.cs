using UnityEngine;

public class DestroyParticleSystem : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Removes the whole object two seconds after it starts.
        Destroy(gameObject,2f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
