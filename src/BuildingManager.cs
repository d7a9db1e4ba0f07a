using UnityEngine;

public class BuildingManager : MonoBehaviour
{
    public GameObject[] buildings;
    BuildingPlacement buildingPlacement;

    // Start is called before the first frame update
    void Start()
    {
        // Needs a BuildingPlacement on the same GameObject.
        buildingPlacement = GetComponent<BuildingPlacement>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    /// <summary>
    /// number must be 0..buildings.Length-1. Each call spawns a fresh copy.
    /// </summary>
    public void PickBuildings(int number)
    {
        buildingPlacement.SetItem(buildings[number]);
    }
}
