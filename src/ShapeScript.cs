using UnityEngine;

public class ShapeScript : MonoBehaviour
{
    //ATTRIBUTES
    public int whoIAm; // number of this individual element
    public int whatIAm; //0 square tail 1

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    //METHODS
    public void setwhoIAm(int number) //set the number that help to recognize a shape
    {
        // Holds the shape's 1-based position in the generator's shapes list, 1 to 4, which tells
        // which of the four shapes it is.
        whoIAm = number;
    }

    public int getwhoIAm() //get the number that help to recognize a shape
    {
        return whoIAm;
    }

    public void setwhatIAm(int number) //set the number that help to recognize if a shape is square or tail
    {
        whatIAm = number; 
    }

    public int getwhatIAm() //get the number that help to recognize if a shape is square or tail
    {
        return whatIAm;
    }
}
