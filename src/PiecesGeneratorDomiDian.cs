/*
 * Creates one piece per shape, pairing superior shape i with a randomly drawn inferior shape that
 * is never i. Start gathers the two prefab sets into lists and draws the pairing. It then
 * instantiates each piece with its two shape children, records both numbers in its PieceScript and
 * parents it under setPieces. getlistpieces hands out the resulting pieces.
 */
using System.Collections.Generic;
using UnityEngine;

public class PiecesGeneratorDomiDian : MonoBehaviour
{
    public GameObject shape1;
    public GameObject shape2;
    public GameObject shape3;
    public GameObject shape4;
    public GameObject shapeT1;
    public GameObject shapeT2;
    public GameObject shapeT3;
    public GameObject shapeT4;
    public GameObject piece;
    public GameObject setPieces;
    int numShapes;
    List<GameObject> shapes;
    int numShapesT;
    List<GameObject> shapesT;
    int numPieces;
    List<GameObject> pieces;
    List<int> listA;
    List<int> listB;
    List<int> listC;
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

        shapesT = new List<GameObject>();
        numShapesT = 0;
        shapesT.Add(shapeT1);
        shapesT.Add(shapeT2);
        shapesT.Add(shapeT3);
        shapesT.Add(shapeT4);
        numShapesT = shapesT.Count;

        pieces = new List<GameObject>();
        numPieces = 0;

        listA = new List<int>();
        listB = new List<int>();
        listC = new List<int>();
        bool retry;

        // listA holds 1 to numShapes, the superior shape of each piece in order.
        for(int i=1;i<=numShapes;i++)
        {
            listA.Add(i);
        }
        retry = true;
        // Draws listC as a shuffle of 1 to numShapes in which no value sits at its own position.
        // An attempt ends only when every draw differs from its index and listB empties. A draw
        // equal to i adds nothing, so listB stays non-empty and a fresh attempt starts. One
        // possible result is listC 2, 4, 1, 3 against listA 1, 2, 3, 4.
        while(retry)
        {
            listB.Clear();
            listC.Clear();
            for(int i = 1; i <= numShapes; i++)
            {
                listB.Add(i);
            }
            for(int i=1;i<=numShapes;i++)
            {
                int rand = Random.Range(0,listB.Count);
                if(listB[rand]!=i)
                {
                    listC.Add(listB[rand]);
                    listB.Remove(listB[rand]);
                    if(listB.Count==0)
                    {
                        retry = false;

                    }
                }else
                {
                    if(listB.Count==1)
                    {
                        retry = true;
                    }
                }
            }
        }
        for(int i=0;i<listA.Count;i++)
        {
            Debug.Log(listA[i].ToString()+" - "+listC[i].ToString());
            // Integer Random.Range excludes its upper bound, so x offsets run from 2 to 4 and y
            // offsets from 5 to 9; z adds setPieces' z to the prefab's.
            GameObject clonepiece = Instantiate(piece, piece.transform.position + new Vector3(Random.Range(2, 5), Random.Range(5, 10), setPieces.transform.position.z), piece.transform.rotation);
            clonepiece.name = "piece"+(i+1).ToString();
            // Shape numbers start at 1 while list indices start at 0, hence the minus one.
            GameObject upsideshape = Instantiate(shapes[listA[i]-1], new Vector3(0,0,0), new Quaternion(0,0,0,0));
            upsideshape.name = "superior";
            upsideshape.gameObject.GetComponent<ShapeScript>().setwhoIAm(listA[i]);
            GameObject downshape = Instantiate(shapesT[listC[i]-1], new Vector3(0,0,0), new Quaternion(0,0,0,0));
            downshape.name = "inferior";
            downshape.gameObject.GetComponent<ShapeScript>().setwhoIAm(listC[i]);
            upsideshape.transform.parent = clonepiece.transform;
            downshape.transform.parent = clonepiece.transform;
            // The superior shape sits half a unit above the piece centre and the inferior half a
            // unit below.
            upsideshape.transform.localPosition = new Vector3(0, 0.5f);
            downshape.transform.localPosition = new Vector3(0, -0.5f);
            pieces.Add(clonepiece);
            clonepiece.gameObject.GetComponent<PieceScript>().setsuperior(listA[i]);
            clonepiece.gameObject.GetComponent<PieceScript>().setinferior(listC[i]);
            numPieces =  pieces.Count;
            clonepiece.transform.parent = setPieces.transform;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Returns the list itself, not a copy, and it stays null until Start has run.
    /// </summary>
    public List<GameObject> getlistpieces()
    {
        return pieces;
    }
}
