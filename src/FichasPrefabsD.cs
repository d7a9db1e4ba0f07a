/*
 * Gathers the 28 shape prefab references and their 28 T counterparts into two ordered lists when
 * the scene starts. Both lists are built in the same order, so index k - 1 of shapes holds shapeK
 * and the same index of shapesT holds shapeTK.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class FichasPrefabsD : MonoBehaviour
{
  public GameObject piece;
  public GameObject shape1;
  public GameObject shape2;
  public GameObject shape3;
  public GameObject shape4;
  public GameObject shape5;
  public GameObject shape6;
  public GameObject shape7;
  public GameObject shape8;
  public GameObject shape9;
  public GameObject shape10;
  public GameObject shape11;
  public GameObject shape12;
  public GameObject shape13;
  public GameObject shape14;
  public GameObject shape15;
  public GameObject shape16;
  public GameObject shape17;
  public GameObject shape18;
  public GameObject shape19;
  public GameObject shape20;
  public GameObject shape21;
  public GameObject shape22;
  public GameObject shape23;
  public GameObject shape24;
  public GameObject shape25;
  public GameObject shape26;
  public GameObject shape27;
  public GameObject shape28;
  /// <summary>
  /// The T fields pair with the plain shape fields by number through their shared list index.
  /// </summary>
  public GameObject shapeT1;
  public GameObject shapeT2;
  public GameObject shapeT3;
  public GameObject shapeT4;
  public GameObject shapeT5;
  public GameObject shapeT6;
  public GameObject shapeT7;
  public GameObject shapeT8;
  public GameObject shapeT9;
  public GameObject shapeT10;
  public GameObject shapeT11;
  public GameObject shapeT12;
  public GameObject shapeT13;
  public GameObject shapeT14;
  public GameObject shapeT15;
  public GameObject shapeT16;
  public GameObject shapeT17;
  public GameObject shapeT18;
  public GameObject shapeT19;
  public GameObject shapeT20;
  public GameObject shapeT21;
  public GameObject shapeT22;
  public GameObject shapeT23;
  public GameObject shapeT24;
  public GameObject shapeT25;
  public GameObject shapeT26;
  public GameObject shapeT27;
  public GameObject shapeT28;

  int numShapes = 0;
  /// <summary>
  /// Other components can read this list, but the entries appear only after Start, so a reader
  /// running earlier sees none of them.
  /// </summary>
  public List<GameObject> shapes;

  int numShapesT = 0;
  public List<GameObject> shapesT;
  public GameObject PieceSimbolica;
  // Start is called before the first frame update
  void Start()
  {
    // A new list replaces any content set in the Inspector, so the order always follows the shape1
    // to shape28 fields.
    shapes = new List<GameObject>();
    numShapes = 0;
    // An unassigned field still adds a null entry, which keeps every later shape at its numbered
    // index.
    shapes.Add(shape1);
    shapes.Add(shape2);
    shapes.Add(shape3);
    shapes.Add(shape4);
    shapes.Add(shape5);
    shapes.Add(shape6);
    shapes.Add(shape7);
    shapes.Add(shape8);
    shapes.Add(shape9);
    shapes.Add(shape10);
    shapes.Add(shape11);
    shapes.Add(shape12);
    shapes.Add(shape13);
    shapes.Add(shape14);
    shapes.Add(shape15);
    shapes.Add(shape16);
    shapes.Add(shape17);
    shapes.Add(shape18);
    shapes.Add(shape19);
    shapes.Add(shape20);
    shapes.Add(shape21);
    shapes.Add(shape22);
    shapes.Add(shape23);
    shapes.Add(shape24);
    shapes.Add(shape25);
    shapes.Add(shape26);
    shapes.Add(shape27);
    shapes.Add(shape28);

    // Always 28 here, since every Add runs whether or not its field is set.
    numShapes = shapes.Count;

    // Built the same way as shapes so that the two lists stay index-aligned.
    shapesT = new List<GameObject>();
    numShapesT = 0;
    shapesT.Add(shapeT1);
    shapesT.Add(shapeT2);
    shapesT.Add(shapeT3);
    shapesT.Add(shapeT4);
    shapesT.Add(shapeT5);
    shapesT.Add(shapeT6);
    shapesT.Add(shapeT7);
    shapesT.Add(shapeT8);
    shapesT.Add(shapeT9);
    shapesT.Add(shapeT10);
    shapesT.Add(shapeT11);
    shapesT.Add(shapeT12);
    shapesT.Add(shapeT13);
    shapesT.Add(shapeT14);
    shapesT.Add(shapeT15);
    shapesT.Add(shapeT16);
    shapesT.Add(shapeT17);
    shapesT.Add(shapeT18);
    shapesT.Add(shapeT19);
    shapesT.Add(shapeT20);
    shapesT.Add(shapeT21);
    shapesT.Add(shapeT22);
    shapesT.Add(shapeT23);
    shapesT.Add(shapeT24);
    shapesT.Add(shapeT25);
    shapesT.Add(shapeT26);
    shapesT.Add(shapeT27);
    shapesT.Add(shapeT28);

    // Like numShapes, this counts list entries, null ones included.
    numShapesT = shapesT.Count;
  }

  // Update is called once per frame
  void Update()
  {

  }

}
