/*
 * Holds a piece id and an Upside flag, which Start sets true.
 */
using UnityEngine;

public class PieceScriptSymbolic : MonoBehaviour
{
    public int id;
    public bool Upside;

    void Start()
    {
        Upside = true;
    }


    void Update()
    {

    }
}
