/*
 * Sets a base shape at the root of a track and takes in colliding pieces whose superior end pairs
 * with it. Start clones firstshape under piecestrack and reads its shape number into topshape.
 * OnTriggerEnter then compares each object tagged "piece" against topshapecompatible.
 */
using System.Collections.Generic;
using UnityEngine;

public class PieceTrackScript : MonoBehaviour
{
    public GameObject firstshape;
    GameObject lastpiece;
    List<GameObject> listtrackpieces;

    public int topshape;
    public int topshapecompatible;
    GameObject clonefirstshape;
    public GameObject piecestrack;
    int nump = 10;
    // Start is called before the first frame update
    void Start()
    {
        listtrackpieces = new List<GameObject>();
        clonefirstshape = Instantiate(firstshape, piecestrack.transform.position, piecestrack.transform.rotation);
        clonefirstshape.name = "baseshape";
        clonefirstshape.transform.parent = piecestrack.transform;
        clonefirstshape.transform.localPosition = Vector3.zero;
        // Lowers the base by half of this object's y scale along this object's up axis.
        clonefirstshape.transform.position += transform.up * -1 * (transform.localScale.y / 2);
        topshape = clonefirstshape.GetComponent<ShapeScript>().getwhoIAm();
        // Shapes pair as 1-2, 3-4 and so on: an even number takes the one below it and an odd
        // number the one above, so 4 gives 3 and 3 gives 4.
        if(topshape%2==0)
        {
            topshapecompatible = topshape - 1;
        }else
        {
            topshapecompatible = topshape + 1;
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
            int superior = other.gameObject.GetComponent<PieceScript>().getsuperior();
            int inferior = other.gameObject.GetComponent<PieceScript>().getinferior();
            if(topshapecompatible == superior)
            {
                Debug.Log("collition piece"+superior.ToString()+inferior.ToString());
                other.transform.parent = piecestrack.transform;
                // With nump at 10, the piece is squashed to a tenth of its height. Because
                // topshape is not changed here, each accepted piece is placed at the base shape's
                // position.
                other.transform.localScale = new Vector3(1, 1f/nump, 1);
                other.transform.rotation = Quaternion.identity;
                other.transform.position = clonefirstshape.transform.position;
            }

        }
    }
}
