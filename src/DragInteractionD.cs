/*
 * Lets the player drag a piece onto a destination marker and hands the result to GameD. Pressing a
 * piece under setPiecesRobarFichas turns the press into a click, and a piece under SetENJuego
 * cannot be dragged. During a drag, touching an OpcionDestino trigger snaps the piece to it.
 * Releasing while snapped asks GameD whether the pieces match, and any other release puts the
 * piece back where it started.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DragInteractionD : MonoBehaviour
{
  public GameObject GameD;
  private Vector3 screenPoint;
  public bool ableToDrag;
  public bool ableToClic;
  private Vector3 dragVector;
  private Vector3 dragTargetVector;
  public bool dragnormal;
  private Transform startSet;
  public Collider otro;
  public bool OnMouseExitAbled;
  public bool jugadahecha;

  public bool esMovimientoDeseado;

  bool robada;
  // Start is called before the first frame update
  void Start()
  {
    dragnormal = true;
    OnMouseExitAbled = true;
    jugadahecha = false;
    esMovimientoDeseado = false;

  }
  public void setAbleToDrag(bool ab)
  {
    ableToDrag = ab;
  }
  // Update is called once per frame
  void Update()
  {

  }
  void OnMouseDown()
  {
    if (gameObject.transform.parent.name == "setPiecesRobarFichas")
    {
      robada = true;
      return;
    }

    if (gameObject.transform.parent.name == "SetENJuego")
    {
      ableToDrag = false;
      return;
    }

    gameObject.GetComponent<OnMouseOverFichaFichaSimbolic>().OnMouseExit();

    GameD.GetComponent<GameD>().ShowSimbolicas = false;

    GameD.GetComponent<GameD>().ShowOptionDestino();
    esMovimientoDeseado = true;


    // vuelveAsusCondicionesIniciales restores this parent and the PieceScript initial values, so
    // the parent must be saved before OnTriggerEnter can reparent the piece.
    startSet = gameObject.transform.parent;

    screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);

  }
  void OnMouseDrag()
  {
    if (ableToDrag)
    {

      // Keeps the piece's original screen depth so the mouse maps onto a point at the same
      // distance from the camera.
      Vector3 mouseDrag = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
      if (dragnormal)
      {
        dragVector = new Vector3(mouseDrag.x, 0.6f, mouseDrag.z);
      }
      else
      {
        // While snapped, the piece stays on the target point whatever the mouse does.
        dragVector = dragTargetVector;
      }
      gameObject.transform.position = dragVector;
      gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
    }

  }
  void vuelveAsusCondicionesIniciales()
  {
    gameObject.transform.parent = startSet;
    gameObject.transform.localPosition = gameObject.GetComponent<PieceScript>().InitialPosition;
    gameObject.transform.eulerAngles = gameObject.GetComponent<PieceScript>().InitialRotation;
    gameObject.transform.localScale = gameObject.GetComponent<PieceScript>().InitialScale;
  }
  void OnMouseUp()
  {
    if (robada)
    {
      robada = false;

      if (ableToClic)
      {
        GameD.GetComponent<GameD>().ClicOnFicha(gameObject);
      }
      return;
    }

    GameD.GetComponent<GameD>().ShowSimbolicas = true;

    GameD.GetComponent<GameD>().HideOptionDestino();

    esMovimientoDeseado = false;
    if (!jugadahecha)
    {
      // Unity's Vector3 equality is approximate, so this holds while the piece still sits on the
      // point it snapped to.
      if (dragnormal == false && otro != null && transform.position == otro.transform.position)
      {

        if (GameD.GetComponent<GameD>().EvaluarMatch(gameObject, otro.gameObject))
        {
          GameD.GetComponent<GameD>().ResultadoShowSi();

          GameD.GetComponent<GameD>().RemoveFromMisFichasAddTotheGameandShare(gameObject, otro.gameObject);
        }
        else
        {
          vuelveAsusCondicionesIniciales();
          GameD.GetComponent<GameD>().ResultadoShowNo();
          GameD.GetComponent<GameD>().callPlayerCmdBotonFicha();
        }

      }
      else
      {
        vuelveAsusCondicionesIniciales();
      }
    }


  }
  void OnTriggerEnter(Collider other)
  {
    if (other.gameObject.tag == "OpcionDestino")
    {
      if (esMovimientoDeseado)
      {
        if (gameObject.tag == "ficha")
        {
          if (!gameObject.transform.GetComponent<PieceScript>().usada)
          {
            otro = other;
            // Reparenting to the target's setPadre happens on contact, not on release, which is
            // why a failed or abandoned drop has to restore startSet.
            gameObject.transform.parent = (other.gameObject.GetComponent<OpcionDestinoCollider>().setPadre).transform;

            dragTargetVector = other.transform.position;

            gameObject.transform.rotation = other.transform.rotation;
            dragnormal = false;
          }
        }
      }
    }
  }
  public void OnMouseExit()
  {
    if (dragnormal == false && OnMouseExitAbled)
    {
      // The snap is released 1.5 seconds after the mouse leaves, with the sound starting at once.
      StartCoroutine(WaitSecnds(1.5f));
    }
  }
  IEnumerator WaitSecnds(float sec)
  {


    GameD.GetComponent<GameD>().bambu.Play();
    yield return new WaitForSeconds(sec);
    dragnormal = true;
  }

}
