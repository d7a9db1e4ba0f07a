/*
 * Marks a destination option as used and hides it when something enters its trigger. When two
 * options overlap, they hide each other. A piece also hides this option when its parent is named
 * SetENJuego and its DragInteractionD says the move is not the wanted one.
 */
using UnityEngine;

public class OpcionDestinoCollider : MonoBehaviour
{
    public int whoIneed;
    public int typeRequired;
    public bool usado;
    public bool enElJuego;
    public GameObject setPadre;
    public string id;

    void Start()
    {
        usado = false;
        setPadre = GameObject.Find("SetENJuego");
    }

    void Update()
    {
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "OpcionDestino")
        {
            usado = true;
            gameObject.SetActive(false);
            other.gameObject.SetActive(false);
            other.GetComponent<OpcionDestinoCollider>().usado = true;
        }
        if (other.gameObject.tag == "ficha") //cuando se destruya la de abajo
        {
            if (!other.GetComponent<DragInteractionD>().esMovimientoDeseado && other.gameObject.transform.parent.gameObject.name == "SetENJuego")
            {
                usado = true;
                gameObject.SetActive(false);
            }
        }
    }
}
