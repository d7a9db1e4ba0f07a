/*
 * Shows the symbolic piece for this object's PieceScript id through the GameD component while the
 * pointer is over it, and hides it on exit; the enabled flag makes the show call happen once per
 * hover.
 */
using UnityEngine;

public class OnMouseOverFichaFichaSimbolic : MonoBehaviour
{
    public bool enabled;
    public GameObject GameD;

    // Use this for initialization
    void Start()
    {
        enabled = true;
    }

    void OnMouseOver()
    {
        if (enabled)
        {
            enabled = false;
            this.GameD.GetComponent<GameD>().ShowFichaSimbolica(GetComponent<PieceScript>().id);
        }
    }

    public void OnMouseExit()
    {
        this.GameD.GetComponent<GameD>().HideFichaSimbolica(GetComponent<PieceScript>().id);
        enabled = true;
    }

    private void Update()
    {

    }
}
