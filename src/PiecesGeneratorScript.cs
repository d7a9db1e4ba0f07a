/*
 * Builds one piece named piece1 from the piece prefab, offset by 1, 3, 1 from the prefab's
 * position, with shape1 as its superior child and shape2 as its inferior child.
 */
using UnityEngine;

public class PiecesGeneratorScript : MonoBehaviour
{
    public GameObject shape1;
    public GameObject shape2, shape3, shape4;
    public GameObject piece;
    // Start is called before the first frame update
    void Start()
    {
        GameObject clonepiece = Instantiate(piece, piece.transform.position + new Vector3(1, 3, 1), piece.transform.rotation);
        clonepiece.name = "piece1";
        GameObject upsideshape = Instantiate(shape1, shape1.transform.position + new Vector3(1, 1, 1), shape1.transform.rotation);
        upsideshape.name = "superior";
        GameObject downshape = Instantiate(shape2, shape2.transform.position + new Vector3(1, 1, 1), shape2.transform.rotation);
        downshape.name = "inferior";
        upsideshape.transform.parent = clonepiece.transform;
        downshape.transform.parent = clonepiece.transform;
        // These local positions, set after parenting, replace the offsets given at Instantiate:
        // the superior shape sits half a unit above the piece centre and the inferior half a unit
        // below.
        upsideshape.transform.localPosition = new Vector3(0,0.5f,0);
        downshape.transform.localPosition = new Vector3(0,-0.5f,0);
        downshape.transform.localRotation = new Quaternion(0,180,0,0);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
