using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds every piece once at Start: each shape on top is paired with each shape below, and a
/// swapped pair of two different shapes counts as the same piece. Four shapes give 4 same-shape
/// pieces plus 6 mixed ones, 10 in all.
/// </summary>
public class PiecesGeneratorScript11 : MonoBehaviour
{
    public GameObject shape1;
    public GameObject shape2;
    public GameObject shape3;
    public GameObject shape4;
    public GameObject piece;
    public GameObject setPieces;

    private int numShapes;
    private List<GameObject> shapes;
    private int numPieces;
    private List<GameObject> pieces;

    // Start is called before the first frame update

    void Start()
    {
        shapes = new List<GameObject>();
        numShapes = 0;       
        shapes.Add(shape1);// add the shape game objects to the shapes list for easy access
        shapes.Add(shape2);
        shapes.Add(shape3);
        shapes.Add(shape4);
        numShapes = shapes.Count;//count the number of shapes

        pieces = new List<GameObject>();
        numPieces = 0;

        // Starts at 1 so the names run piece1, piece2, and so on.
        int count_pieces=1; //the number of pieces created
        bool unique; //if the combination of pieces has already been created or have not
        // Indices are 1-based to match the whoIAm numbers, so the shapes list is read at i - 1.
        for (int i = 1; i <= numShapes; i++) //generate all the possible combinations for square and tails
        {
            for (int j = 1; j <= numShapes; j++)
            {
                unique = true; //each combination is unique in principle if no piece was created
                if (numPieces > 0) //if there is already 1 or more pieces created 
                {
                    // Because i runs in the outer loop, a mixed pair such as (1,2) is made before
                    // (2,1), and the later swapped one finds its twin here and is skipped.
                    // Same-shape pairs never match, so they are always made.
                    foreach (GameObject p in pieces) //check if the combination is unique or repeated
                    {
                        int superior_generated = p.gameObject.GetComponent<PieceScript>().getsuperior();
                        int inferior_generated = p.gameObject.GetComponent<PieceScript>().getinferior();

                        //if the superior and inferior shapes are not the same and the piece already holds the same shapes swapped
                        if (superior_generated != inferior_generated && superior_generated == j && inferior_generated == i) 
                        {
                            unique = false; // change the uniqueness of the piece if the combination is already repeated
                        }
                    }
                }


                // The integer Random.Range excludes its upper bound, so each piece lands 2 to 4
                // units right and 5 to 9 up from the prefab, with setPieces' z added to the
                // prefab's z.
                if (unique) //if the combination is unique
                {
                    // create a new piece game object at a random offset from the piece prefab position
                    GameObject p_g = Instantiate(piece, piece.transform.position + new Vector3(Random.Range(2, 5), Random.Range(5, 10), setPieces.transform.position.z), piece.transform.rotation);
                    p_g.name = "piece"+count_pieces;
                    count_pieces++;

                    // Instantiate a square to be the superior child of the piece
                    GameObject p_s = Instantiate(shapes[i - 1], Vector3.zero, new Quaternion(0, 0, 0, 0));
                    p_s.name = "superior";  

                    // save into the shape game object to whoIAm which element is (to recognize with the number assigned)
                    p_s.gameObject.GetComponent<ShapeScript>().setwhoIAm(i);

                    // Instantiate then a tail to be child of the piece
                    GameObject p_i = Instantiate(shapes[j - 1], Vector3.zero, new Quaternion(0, 0, 0, 0));
                    p_i.name = "inferior"; 
                    // save into the shape game object to whoIAm which element is (to recognize with the number assigned)
                    p_i.gameObject.GetComponent<ShapeScript>().setwhoIAm(j); //save into the shape game object to whoIAm which element is 


                    // make child and parent the game objects

                    p_s.transform.parent = p_g.transform;
                    // Both shapes must be children before the local positions below are set, so
                    // the 0.5 offsets are measured from the piece.
                    p_i.transform.parent = p_g.transform;


                    // place the square and the tail at their local positions, separated inside the piece

                    p_s.transform.localPosition = new Vector3(0, 0.5f);
                    p_i.transform.localPosition = new Vector3(0, -0.5f);
                    // rotate the tail to put the elements in the canonical form separated but combined
                    p_i.transform.localRotation = new Quaternion(0, 0, 180, 0);


                    pieces.Add(p_g);// add the piece into the pieces list
                    // These numbers must be stored before the next pass of the loop, since the
                    // repeat check reads them back from earlier pieces.
                    p_g.gameObject.GetComponent<PieceScript>().setsuperior(i); //assigned the number of the pieces
                    p_g.gameObject.GetComponent<PieceScript>().setinferior(j); //assigned the number of the pieces


                    numPieces = pieces.Count; //count the number of pieces

                    // Setting the parent keeps the world position, so the random spot chosen above
                    // survives the move under setPieces.
                    p_g.transform.parent = setPieces.transform;
                }
            }
        }

  
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Returns the live list, which is null until Start has run.
    /// </summary>
    public List<GameObject> getlistpieces()
    {
        return pieces; 

    }

   
}
