/*
 * Holds the data of one two-ended piece, chiefly the shape numbers of its superior and inferior
 * ends. The generators write these numbers through the setters, and the track scripts read them
 * through the getters to test whether a piece pairs with the current top shape.
 */
using UnityEngine;

public class PieceScript : MonoBehaviour
{
    public int superior, superiorType;
    public int inferior, inferiorType;
    public Vector3 InitialPosition, InitialRotation, InitialScale;
    public int id;
    public int owner;
    public Vector3 GamePosition, GameRotation;
    public bool Upside, usada;

    public GameObject parentset;

    // Start is called before the first frame update
    void Start()
    {
        // Start resets both flags, overriding whatever values the Inspector held.
        Upside = true;
        usada = false;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void setsuperior(int number)
    {
        superior = number;
    }

    public int getsuperior()
    {
        return superior;
    }

    public void setinferior(int number)
    {
        inferior = number;
    }

    public int getinferior()
    {
        return inferior;
    }

    public void setsuperiorType(int number)
    {
        superiorType = number;
    }

    public int getsuperiorType()
    {
        return superiorType;
    }

    public void setinferiorType(int number)
    {
        inferiorType = number;
    }

    public int getinferiorType()
    {
        return inferiorType;
    }

}
