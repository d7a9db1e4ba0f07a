/*
 * Builds a vertical track from a base shape and a chain of pieces, each of which must offer an end
 * that pairs with the current top shape. Start clones firstshape under piecestrack, then feeds the
 * objects named piece6, piece4 and piece2 through putPiece in that order. Those objects must exist
 * and be active when Start runs. Each accepted piece changes topshape, so the outcome depends on
 * this order.
 */
using System.Collections.Generic;
using UnityEngine;

public class PieceTrackScript1 : MonoBehaviour
{
    public GameObject firstshape;
    GameObject lastpiece;
    List<GameObject> listtrackpieces;

    public int topshape;
    int topshapecompatible;
    GameObject clonefirstshape;
    public GameObject piecestrack;
    public GameObject setPieces;

    int nump = 10;
    float distanceroot;
    PieceScript piece;
    // Start is called before the first frame update
    void Start()
    {
        distanceroot = 0;
        listtrackpieces = new List<GameObject>();
        clonefirstshape = Instantiate(firstshape, firstshape.transform.position, firstshape.transform.rotation);
        clonefirstshape.name = "baseshape";
        clonefirstshape.transform.parent = piecestrack.transform;
        clonefirstshape.transform.localPosition = Vector3.zero;
        // The base sits half its height above the track origin. distanceroot then becomes minus
        // half that height, the offset from which placed pieces are measured.
        distanceroot = (clonefirstshape.transform.localScale.y/2);
        clonefirstshape.transform.localPosition += clonefirstshape.transform.up*distanceroot;
        distanceroot -= clonefirstshape.transform.localScale.y;
        topshape = clonefirstshape.GetComponent<ShapeScript>().getwhoIAm();
        compatibleNumShape();
        listtrackpieces.Add(clonefirstshape);
        GameObject pieceselected = GameObject.Find("piece6");
        putPiece(pieceselected);
        pieceselected = GameObject.Find("piece4");
        putPiece(pieceselected);
        pieceselected = GameObject.Find("piece2");
        putPiece(pieceselected);
        

    }
    /// <summary>
    /// Even numbers pair with the number below and odd numbers with the one above, so topshape 3
    /// wants 4 and 4 wants 3.
    /// </summary>
    void compatibleNumShape()
    {
        if(topshape%2==0)
        {
            topshapecompatible = topshape - 1;
        }else
        {
            topshapecompatible = topshape + 1;
        }
    }

    void putPiece(GameObject other)
    {
        int superior = other.gameObject.GetComponent<PieceScript>().getsuperior();
        int inferior = other.gameObject.GetComponent<PieceScript>().getinferior();
        if((topshapecompatible == superior) || (topshapecompatible==inferior))
        {
            Debug.Log("compatible "+other.name);
            other.transform.parent = piecestrack.transform;
            other.transform.localPosition = Vector3.zero;
            other.transform.localPosition = clonefirstshape.transform.localPosition;
            // Each piece raises the offset by twice its y scale. With a base of height 1 the
            // offset starts at -0.5, so a piece of y scale 0.5 lands 0.5 above the base and the
            // next such piece lands at 1.5.
            distanceroot += (other.transform.localScale.y*2);
            other.transform.localPosition += clonefirstshape.transform.up*distanceroot;
            other.transform.localRotation = clonefirstshape.transform.localRotation;
            listtrackpieces.Add(other);
            // If the superior end made the match, the piece is turned 180 degrees about z and its
            // inferior end becomes the new top; otherwise the superior end becomes the top. For
            // example, when topshape is 3 (wanting 4), a piece with superior 4 and inferior 1
            // leaves topshape 1 and topshapecompatible 2.
            if((topshapecompatible == superior)||(superior == inferior))
            {
                topshape = inferior;
                compatibleNumShape();
                other.transform.eulerAngles -= new Vector3(0, 0, 180);
            }else
            {
                topshape = superior;
                compatibleNumShape();
                
            }
            Debug.Log("topshape "+topshape);
            Debug.Log("topshapecompatible "+topshapecompatible);
        }else
        {
            Debug.Log("no compatible "+other.name);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag=="piece")
        {
            
        }
    }
}
