/*
 * Creates one piece for every unordered pair of shape numbers from 1 to numShapes, doubles
 * included, and parents each under setPieces. With four shapes this gives ten pieces, named piece1
 * to piece10 in creation order. Each piece gets shape1 as its superior child and shape2 as its
 * inferior child, tagged with the pair's numbers, which its PieceScript also stores.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UIElements;

public class PiecesGeneratorScript1 : MonoBehaviour
{
    public GameObject shape1;
    public GameObject shape2;
    public GameObject shape3;
    public GameObject shape4;
    public GameObject piece;
    public GameObject setPieces;
    int numShapes;
    List<GameObject> shapes;
    int numPieces;
    List<GameObject> pieces;
    // Start is called before the first frame update
    void Start()
    {
        shapes = new List<GameObject>();
        numShapes = 0;
        shapes.Add(shape1);
        shapes.Add(shape2);
        shapes.Add(shape3);
        shapes.Add(shape4);
        numShapes = shapes.Count;
        Debug.Log(numShapes);

        pieces = new List<GameObject>();
        numPieces = 0;
        int c = 1;
        bool unique;
        // i runs over superior numbers and j over inferior numbers, so each ordered pair is
        // considered once before the uniqueness check.
        for(int i = 1; i <= numShapes; i++)
        {
            for(int j = 1; j <= numShapes; j++)
            {
                unique = true;
                // A pair (i, j) is dropped when a piece with superior j and inferior i already
                // exists and j differs from i. After (1, 2) is made, (2, 1) is skipped, while (2,
                // 2) is still made. The scan covers every piece so far for each pair.
                if(numPieces>0)
                {
                    foreach(GameObject item in pieces)
                    {
                        int superior = item.gameObject.GetComponent<PieceScript>().getsuperior();
                        int inferior = item.gameObject.GetComponent<PieceScript>().getinferior();
                        if((superior!=inferior)&&(superior==j)&&(inferior==i))
                        {
                            unique = false;
                        }
                    }
                }

                if(unique)
                {
                    // Integer Random.Range excludes its upper bound, so x offsets run from 1 to 4
                    // and y offsets from 3 to 7.
                    GameObject clonepiece = Instantiate(piece, piece.transform.position + new Vector3(Random.Range(1, 5), Random.Range(3, 8), 0), piece.transform.rotation);
                    clonepiece.name = "piece"+c;
                    c+=1;
                    GameObject upsideshape = Instantiate(shape1, shape1.transform.position + new Vector3(1, 1, 1), shape1.transform.rotation);
                    upsideshape.name = "superior";
                    upsideshape.gameObject.GetComponent<ShapeScript>().setwhoIAm(i);
                    GameObject downshape = Instantiate(shape2, shape2.transform.position + new Vector3(1, 1, 1), shape2.transform.rotation);
                    downshape.name = "inferior";
                    downshape.gameObject.GetComponent<ShapeScript>().setwhoIAm(j);
                    upsideshape.transform.parent = clonepiece.transform;
                    downshape.transform.parent = clonepiece.transform;
                    upsideshape.transform.localPosition = new Vector3(0,0.5f,0);
                    downshape.transform.localPosition = new Vector3(0,-0.5f,0);
                    downshape.transform.localRotation = new Quaternion(0,180,0,0);
                    pieces.Add(clonepiece);
                    clonepiece.gameObject.GetComponent<PieceScript>().setsuperior(i);
                    clonepiece.gameObject.GetComponent<PieceScript>().setinferior(j);
                    numPieces =  pieces.Count;
                    clonepiece.transform.parent = setPieces.transform;
                }
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
