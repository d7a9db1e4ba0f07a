using UnityEngine;

/// <summary>
/// Only carries a public int for other objects to read; it has no behaviour.
/// </summary>
public class MeClass : MonoBehaviour
{
    public int numero;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
