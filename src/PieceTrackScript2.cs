/*
 * Stacks pieces on a track above a base shape and keeps a running top shape that the next piece
 * must pair with. Start first turns this object to firstshape's orientation, then clones
 * firstshape under piecestrack. It then passes piece6, piece4 and piece2, looked up by name, to
 * putPiece in that order, so those objects must exist and be active at that moment. The order
 * matters, because each accepted piece replaces topshape.
 */
using System.Collections.Generic;
using UnityEngine;

public class PieceTrackScript2 : MonoBehaviour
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
        transform.eulerAngles = firstshape.transform.eulerAngles;
        clonefirstshape = Instantiate(firstshape, firstshape.transform.position, firstshape.transform.rotation);
        clonefirstshape.name = "baseshape";
        clonefirstshape.transform.parent = piecestrack.transform;
        clonefirstshape.transform.localPosition = Vector3.zero;
        // The base is lifted half its height above the track origin. distanceroot is then left at
        // minus half that height as the base offset for the pieces.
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
    /// Pairs an even topshape with the number below it and an odd one with the number above: 1
    /// wants 2, 2 wants 1, 3 wants 4.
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
            // The offset grows by twice each piece's y scale. With a base of height 2 the offset
            // starts at -1, so a first piece of y scale 1 sits 1 above the base and a second one
            // sits 3 above.
            distanceroot += (other.transform.localScale.y*2);
            other.transform.localPosition += clonefirstshape.transform.up*distanceroot;
            other.transform.localRotation = clonefirstshape.transform.localRotation;
            listtrackpieces.Add(other);
            // A match on the superior end flips the piece 180 degrees about z and makes its
            // inferior end the new top; a match on the inferior end makes its superior end the
            // top. For example, with topshape 2 (wanting 1), a piece with superior 3 and inferior
            // 1 sets topshape to 3 and topshapecompatible to 4, without flipping.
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
