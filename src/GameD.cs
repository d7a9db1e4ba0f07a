/*
 * Runs the client-side table of a networked tile-matching game built on Mirror. Two ClientRpcs
 * start the game: RpcupdateNumJugadores receives the player count, starting turn and pieces per
 * player, and RpcupdateListas receives the per-piece lists. From those lists it builds every piece
 * and a hidden symbolic twin, then sorts the pieces into the local hand, the draw pile and the
 * other players' area. Moves made locally go out through the local PlayerDomiD's commands, and the
 * matching Get methods apply a shared move to the piece with the same id. RpcupdateNumJugadores
 * must run before RpcupdateListas, because the second reads the player object the first stores.
 */
using Mirror;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Piece ids are indexes into Fichas and FichasSimbolicas. Both lists are built in list order from
/// the arguments of one ClientRpc, so an id sent over the network names the same piece on each
/// client.
/// </summary>
public class GameD : NetworkBehaviour
{
    /// <summary>
    /// Player numbers still in the game, in ascending order. It is filled with 0 to n-1 and shrunk
    /// with Remove, which keeps that order; CambiarTurno relies on it.
    /// </summary>
    List<int> Jugadores;

    //lo primero que tenemos que guardar es el el numero de jugadores que ahi en la partida, este numjugadores lo sacamos
    // del que se gurado al principio
    [SyncVar]
    public int numerojugadores;
    //el qe inicia es un numero entre 0 y  numerojugadores, asi administar los turnos de cada jugador dependiendo de la cantidad que haya
    [SyncVar]
    public int iniciaTurno;
    /// <summary>
    /// Player number whose turn it is. It is compared with player.playerNumber to decide who may
    /// move.
    /// </summary>
    [SyncVar]
    public int Turno;
    /// <summary>
    /// Pieces dealt to each player. At deal time it picks the hand layout: more than 8 uses the
    /// smaller grid.
    /// </summary>
    [SyncVar]
    public int numfichas;
    /// <summary>
    /// The local player's PlayerDomiD, set in RpcupdateNumJugadores. Every Share method and the
    /// turn button go through its commands, so those calls need it set first.
    /// </summary>
    private PlayerDomiD player;
    public GameObject PanelJuego;
    public GameObject PanelOtrosClientes2;
    public GameObject GameGame;
    public Text TextNumJ;
    public Text TextiniciaTurno;
    public Text Textnumfichas;
    public Text TextPlayernum;
    public Text TextTurno;
    public Text Textlist;
    public Text TextDisc;
    public GameObject ImagenSi;
    public GameObject ImagenNo;
    public GameObject PanelGanador;
    public Text TextGanador;
    public Text TextTime;
    /// <summary>
    /// Seconds since the game started. Update advances it only while timerIsRunning is true.
    /// </summary>
    float tiempo;
    bool timerIsRunning;
    public Text TextFinalTime;
    /// <summary>
    /// Owner for each piece index, either a player number or 1000 for the draw pile. listAA and
    /// listCC hold the upper and lower shape values for the same index.
    /// </summary>
    public List<int> listJ;
    public List<int> listAA;
    public List<int> listCC;
    FichasPrefabsD fichasPrefabs;
    public GameObject setPiecesMisFichas;
    public GameObject setPiecesRobarFichas;
    public GameObject setPiecesOthersfichas;
    public GameObject SETFichasSimbolicas;
    public GameObject SetENJuego;
    /// <summary>
    /// The local hand. numMisFichas is reset to its Count after each change and sets the layout
    /// size.
    /// </summary>
    List<GameObject> MisFichas;
    int numMisFichas;
    /// <summary>
    /// Face-down pieces anyone can draw. numRobarFichas mirrors its Count.
    /// </summary>
    List<GameObject> RobarFichas;
    int numRobarFichas;
    /// <summary>
    /// Every real piece, indexed by piece id.
    /// </summary>
    List<GameObject> Fichas;
    int nFichas;
    /// <summary>
    /// Parallel to Fichas by index; every entry starts inactive.
    /// </summary>
    List<GameObject> FichasSimbolicas;
    int nFichasSimbolicas;
    /// <summary>
    /// When false, ShowFichaSimbolica and HideFichaSimbolica do nothing.
    /// </summary>
    public bool ShowSimbolicas;
    GameObject botonficha;
    /// <summary>
    /// Every destination slot, captured once in RpcupdateListas while the slots were still active,
    /// so later searches also reach slots that are hidden now.
    /// </summary>
    public GameObject[] TodosOpcionDestino;
    public GameObject tabla;
    /// <summary>
    /// Counts calls to CambiarTurno on this object; the first and third calls trigger one-off UI
    /// changes.
    /// </summary>
    int cambiosDeTurnos;
    public GameObject textoInformativoInicial;
    public AudioSource bambu;
    public AudioSource ok;
    public AudioSource error;
    public AudioSource rob;
    public AudioSource clic;
    public AudioSource congrats;
    public AudioSource ganar;
    public AudioSource desconect;

    // Start is called before the first frame update
    void Start()
    {
        // Jugadores and the piece lists are only created here, so the Rpcs below rely on Start
        // having already run on this object.
        Jugadores = new List<int>();
        numerojugadores = 0;
        iniciaTurno = 0;


        listJ = new List<int>();
        listAA = new List<int>();
        listCC = new List<int>();

        fichasPrefabs = this.GetComponent<FichasPrefabsD>();

        MisFichas = new List<GameObject>();
        numMisFichas = 0;

        RobarFichas = new List<GameObject>();
        numRobarFichas = 0;

        Fichas = new List<GameObject>();
        nFichas = 0;

        FichasSimbolicas = new List<GameObject>();
        nFichasSimbolicas = 0;

        ShowSimbolicas = true;

        // The board-follow component stays off until the third turn change (see CambiarTurno).
        tabla.gameObject.GetComponent<TablaFollow>().enabled = false;
        cambiosDeTurnos = 0;
        // Placeholder text until Update, with the timer running, rewrites it in mm:ss form.
        TextTime.text = "0:0";
        tiempo = 0;
        timerIsRunning = false;


    }

    /// <summary>
    /// Shows the waiting panel; RpcupdateNumJugadores hides it again when the game starts.
    /// </summary>
    public void showPanelOtrosClientes2(int num)
    {
        PanelOtrosClientes2.SetActive(true);
    }

    [ClientRpc]
    public void RpcupdateNumJugadores(int num, int initT, int numfich)
    {
        numerojugadores = num;
        // Appends 0 to num-1; for num = 3 it adds 0, 1 and 2. iniciaTurno is then used as an index
        // into this list, so it must be below num.
        for (int i = 0; i <= numerojugadores - 1; i++)
        {
            Jugadores.Add(i);
        }
        TextNumJ.text = "numerojugadores" + numerojugadores.ToString();


        //el inicio de turno ya no se consulta sino que se manda por aqui, aunque si se consulta el numero de jugadores
        //hemso creado SyncVar que nos va a venir muy bien

        iniciaTurno = initT;

        TextiniciaTurno.text = "iniciaTurno" + iniciaTurno.ToString();

        numfichas = numfich;

        Textnumfichas.text = "numfichas" + numfichas.ToString();

        //buscamos el el objeto jugadorDomino que este asociado con la conexion actual
        player = NetworkClient.connection.identity.GetComponent<PlayerDomiD>();
        TextPlayernum.text = player.playerNumber.ToString();
        player.playerdata = "ramridam";
        //El turno lo ponemos en la persona  que inicia
        Turno = Jugadores[iniciaTurno];
        // printTurno reads player, so this call must come after player is set.
        printTurno();
        PanelOtrosClientes2.SetActive(false);
        PanelJuego.SetActive(true);
        GameGame.SetActive(true);
        // GameObject.Find only finds active objects, so BotonFicha must be active in the scene at
        // this point. Rpcjugada later shows and hides it through this reference.
        botonficha = GameObject.Find("BotonFicha");



        // Sends the dealt count through this player's command as its starting score.
        player.CmdSetMyPlayerScore(numfich);
        timerIsRunning = true;//comineza el tiempo
    }

    // Update is called once per frame
    void Update()
    {
        // The clock stays at zero until RpcupdateNumJugadores sets timerIsRunning, and SoyGanador
        // freezes it.
        if (timerIsRunning)
        {
            tiempo += Time.deltaTime;
            DisplayTime(tiempo);
        }

        // GetKey stays true while the key is held, so holding escape quits on the first frame it
        // is checked.
        if (Input.GetKey("escape"))
        {
            Application.Quit();
        }
    }


    /// <summary>
    /// Splits seconds into whole minutes and seconds. For example, 125.7 gives 2 and 5, shown as
    /// "02:05".
    /// </summary>
    void DisplayTime(float timeToDisplay)
    {
        //contador del tiempo
        float minutes = Mathf.FloorToInt(timeToDisplay / 60);
        float seconds = Mathf.FloorToInt(timeToDisplay % 60);
        TextTime.text = string.Format("{0:00}:{1:00}", minutes, seconds);
    }

    /// <summary>
    /// The three lists run in parallel, one entry per piece; listCC and listJ need at least as many
    /// entries as listAA. player must already be set, because the sorting loop below reads
    /// player.playerNumber.
    /// </summary>
    [ClientRpc]
    public void RpcupdateListas(List<int> listAAp, List<int> listCCp, List<int> listJp)
    {
        listAA = listAAp;
        listCC = listCCp;
        listJ = listJp;
        // Reads listAA[2], so a list with fewer than three entries throws here before any piece is
        // built.
        Textlist.text = "listAA-" + listAA[2];
        // The list is replaced, not appended to, so symbolic indexes restart at 0 and line up with
        // Fichas.
        FichasSimbolicas = new List<GameObject>();

        for (int i = 0; i < listAA.Count; i++)
        {
            GameObject pieceSimbolica = Instantiate(fichasPrefabs.PieceSimbolica, Vector3.zero, fichasPrefabs.piece.transform.rotation);
            pieceSimbolica.name = "fichaSimbolica" + (i + 1).ToString();
            // Shape values are 1-based: value 1 uses shapes[0]. The upper shape comes from shapes
            // and is tagged type 0; the lower comes from shapesT and is tagged type 1.
            GameObject shape = Instantiate(fichasPrefabs.shapes[listAA[i] - 1], Vector3.zero, new Quaternion(0, 0, 0, 0));
            shape.name = "superior";
            shape.gameObject.GetComponent<ShapeScript>().setwhoIAm(listAA[i]);
            shape.gameObject.GetComponent<ShapeScript>().setwhatIAm(0);
            GameObject shape1 = Instantiate(fichasPrefabs.shapesT[listCC[i] - 1], Vector3.zero, new Quaternion(0, 0, 0, 0));
            shape1.name = "inferior";
            shape1.gameObject.GetComponent<ShapeScript>().setwhoIAm(listCC[i]);
            shape1.gameObject.GetComponent<ShapeScript>().setwhatIAm(1);

            shape.transform.parent = pieceSimbolica.transform;
            shape1.transform.parent = pieceSimbolica.transform;
            // The upper half sits 0.5 above the piece centre and the lower half 0.5 below.
            shape.transform.localPosition = new Vector3(0, 0.5f);
            shape1.transform.localPosition = new Vector3(0, -0.5f);

            // The twin's id is the same index as its real piece, which is how
            // ShowFichaSimbolica(f) finds it.
            pieceSimbolica.gameObject.GetComponent<PieceScriptSymbolic>().id = i;
            pieceSimbolica.transform.eulerAngles = new Vector3(-90f, 180f, 0);
            pieceSimbolica.transform.localScale = new Vector3(7f, 6f, 0.3f);

            FichasSimbolicas.Add(pieceSimbolica);
            nFichasSimbolicas = FichasSimbolicas.Count;

            pieceSimbolica.transform.parent = SETFichasSimbolicas.transform;
            pieceSimbolica.transform.localPosition = Vector3.zero;

            // Kept hidden until ShowFichaSimbolica activates it.
            pieceSimbolica.SetActive(false);
        }

        for (int i = 0; i < listAA.Count; i++)
        {
            GameObject piece = Instantiate(fichasPrefabs.piece, fichasPrefabs.piece.transform.position + new Vector3(UnityEngine.Random.Range(2, 5), UnityEngine.Random.Range(5, 10), setPiecesMisFichas.transform.position.z), fichasPrefabs.piece.transform.rotation);
            piece.name = "ficha" + (i + 1).ToString();



            GameObject shape = Instantiate(fichasPrefabs.shapes[listAA[i] - 1], Vector3.zero, new Quaternion(0, 0, 0, 0));
            shape.name = "superior";
            shape.gameObject.GetComponent<ShapeScript>().setwhoIAm(listAA[i]);
            shape.gameObject.GetComponent<ShapeScript>().setwhatIAm(0);
            GameObject shape1 = Instantiate(fichasPrefabs.shapesT[listCC[i] - 1], Vector3.zero, new Quaternion(0, 0, 0, 0));
            shape1.name = "inferior";
            shape1.gameObject.GetComponent<ShapeScript>().setwhoIAm(listCC[i]);
            shape1.gameObject.GetComponent<ShapeScript>().setwhatIAm(1);

            shape.transform.parent = piece.transform;
            shape1.transform.parent = piece.transform;

            shape.transform.localPosition = new Vector3(0, 0.5f);
            shape1.transform.localPosition = new Vector3(0, -0.5f);

            Fichas.Add(piece);

            piece.gameObject.GetComponent<PieceScript>().setsuperior(listAA[i]);
            piece.gameObject.GetComponent<PieceScript>().setsuperiorType(0);//0

            // Destinations 1 and 3 carry the upper shape's value and ask for type 1. Destinations
            // 2 and 4 carry the lower value and ask for type 0. Ids take the form index-dash-slot,
            // for example "5-3" for piece 5 slot 3; GetJugadaAprobada searches for this string.
            piece.transform.Find("OpcionDestino1").gameObject.GetComponent<OpcionDestinoCollider>().whoIneed = listAA[i];
            piece.transform.Find("OpcionDestino1").gameObject.GetComponent<OpcionDestinoCollider>().typeRequired = 1;
            piece.transform.Find("OpcionDestino1").gameObject.GetComponent<OpcionDestinoCollider>().id = i.ToString() + "-" + "1";
            piece.transform.Find("OpcionDestino3").gameObject.GetComponent<OpcionDestinoCollider>().whoIneed = listAA[i];
            piece.transform.Find("OpcionDestino3").gameObject.GetComponent<OpcionDestinoCollider>().typeRequired = 1;
            piece.transform.Find("OpcionDestino3").gameObject.GetComponent<OpcionDestinoCollider>().id = i.ToString() + "-" + "3";
            piece.gameObject.GetComponent<PieceScript>().setinferior(listCC[i]);
            piece.gameObject.GetComponent<PieceScript>().setinferiorType(1);//1
            piece.transform.Find("OpcionDestino2").gameObject.GetComponent<OpcionDestinoCollider>().whoIneed = listCC[i];
            piece.transform.Find("OpcionDestino2").gameObject.GetComponent<OpcionDestinoCollider>().typeRequired = 0;
            piece.transform.Find("OpcionDestino2").gameObject.GetComponent<OpcionDestinoCollider>().id = i.ToString() + "-" + "2";
            piece.transform.Find("OpcionDestino4").gameObject.GetComponent<OpcionDestinoCollider>().whoIneed = listCC[i];
            piece.transform.Find("OpcionDestino4").gameObject.GetComponent<OpcionDestinoCollider>().typeRequired = 0;
            piece.transform.Find("OpcionDestino4").gameObject.GetComponent<OpcionDestinoCollider>().id = i.ToString() + "-" + "4";

            piece.gameObject.GetComponent<PieceScript>().id = i;
            // Owner comes from listJ: a player number, or 1000 for the draw pile.
            piece.gameObject.GetComponent<PieceScript>().owner = listJ[i];
            piece.gameObject.GetComponent<PieceScript>().InitialPosition = piece.transform.position;

            // Gives the piece's input scripts a reference back to this object so they can call its
            // methods.
            piece.gameObject.GetComponent<OnMouseOverFichaFichaSimbolic>().GameD = this.gameObject;
            piece.gameObject.GetComponent<DragInteractionD>().GameD = this.gameObject;
            nFichas = Fichas.Count;

            piece.transform.eulerAngles = new Vector3(-90f, 180f, 0);
            piece.transform.localScale = new Vector3(1f, 1f, 1f);
            // Every piece starts in the others' area; the loop below moves hand and draw-pile
            // pieces out, and pieces owned by other players stay here.
            piece.transform.parent = setPiecesOthersfichas.transform;
            piece.transform.localPosition = Vector3.zero;

        }
        //jugador 1000 es nadie: sus fichas son las que se pueden robar
        for (int i = 0; i < nFichas; i++)
        {

            if (listJ[i] == player.playerNumber)
            {
                MisFichas.Add(Fichas[i]);
                numMisFichas++;

                Fichas[i].transform.parent = setPiecesMisFichas.transform;
                // Uses numfichas, the dealt count, as the size for layout, not the hand size so
                // far, so every dealt piece gets the same scale.
                sizeAndLocateFichasEnMisFichasPanel(Fichas[i], numMisFichas - 1,numfichas);
            }

            if (listJ[i] == 1000)
            {
                RobarFichas.Add(Fichas[i]);
                numRobarFichas++;

                // Turned face down, and the symbolic twin at the same index is flipped to match.
                Fichas[i].transform.eulerAngles = new Vector3(90f, 90f, 90);
                Fichas[i].gameObject.GetComponent<PieceScript>().Upside = false;

                FichasSimbolicas[i].transform.eulerAngles = new Vector3(90f, 90f, 90);
                FichasSimbolicas[i].gameObject.GetComponent<PieceScriptSymbolic>().Upside = false;

                Fichas[i].transform.parent = setPiecesRobarFichas.transform;
                // The size test inside reads RobarFichas.Count, which grows during this loop.
                // Pieces placed before the twelfth therefore use the large grid until
                // ReorganizeRobarFichasPanel lays all of them out again.
                sizeAndLocateFichasEnRobarFichasPanel(Fichas[i], numRobarFichas - 1);
            }
        }
        // FindGameObjectsWithTag only returns active objects, so the slots are captured before
        // HideOptionDestino deactivates them. Only slots on pieces that exist now are included.
        TodosOpcionDestino = GameObject.FindGameObjectsWithTag("OpcionDestino");
        HideOptionDestino();
    }

    /// <summary>
    /// Below 12 pieces: scale 1, three columns 1.3 apart, rows 2.1 apart in -z. Otherwise: scale
    /// 0.6, four columns 1 apart, rows 1.5 apart. For example, num 4 in the small pile lands at x
    /// 1.3, z -2.1.
    /// </summary>
    void sizeAndLocateFichasEnRobarFichasPanel(GameObject ficha, int num)
    {
        float d = 1.1f;
        if (RobarFichas.Count < 12)
        {
            ficha.transform.localScale = new Vector3(1, 1, 1);
            float a = 1.3f;
            ficha.transform.localPosition = new Vector3(num % 3 * a,d, -2.1f * Mathf.Floor((float)num / 3));
        }
        else
        {
            ficha.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
            float a = 1f;
            ficha.transform.localPosition = new Vector3(num % 4 * a,d, -1.5f * Mathf.Floor((float)num / 4));
        }
    }

    /// <summary>
    /// Both branches wrap at 11 columns. When numfichas is above 8: scale 1, spacing 1.2, rows 2.1
    /// apart. Otherwise: scale 1.5, spacing 2, rows 2 apart, shifted 1 further back. For example,
    /// num 12 with a large hand gives x 1.2, z -2.1.
    /// </summary>
    void sizeAndLocateFichasEnMisFichasPanel(GameObject ficha, int num, int numfichas)
    {
        float d = 0;
        if (numfichas > 8)
        {
            ficha.transform.localScale = new Vector3(1, 1, 1);
            float a = 1.2f;
            ficha.transform.localPosition = new Vector3(num % 11 * a, d, -2.1f * Mathf.Floor((float)num / 11));
        }
        else
        {
            ficha.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
            float a = 2;
            ficha.transform.localPosition = new Vector3(num % 11 * a, d, (-2f * Mathf.Floor((float)num / 11)) - 1);
        }

        // Records the new local position, rotation and scale on PieceScript; this replaces the
        // world position stored at creation.
        ficha.gameObject.GetComponent<PieceScript>().InitialPosition = ficha.transform.localPosition;
        ficha.gameObject.GetComponent<PieceScript>().InitialRotation = ficha.transform.eulerAngles;
        ficha.gameObject.GetComponent<PieceScript>().InitialScale = ficha.transform.localScale;
    }

    /// <summary>
    /// Passes the current hand size as the size argument. Once the hand drops to 8 or fewer, every
    /// remaining piece switches to the 1.5-scale layout.
    /// </summary>
    public void ReorganizeMisFichasPanel()
    {                     
        for (int i = 0; i < numMisFichas; i++)
        {
            sizeAndLocateFichasEnMisFichasPanel(MisFichas[i], i, numMisFichas);           
        }
    }

    public void ReorganizeRobarFichasPanel()
    {        
        for (int i = 0; i < numRobarFichas; i++)
        {
            sizeAndLocateFichasEnRobarFichasPanel(RobarFichas[i], i);
        }
    }

    /// <summary>
    /// Returns true if any rule accepts the pair, and checks both sides of the dragged piece. A
    /// type-0 destination accepts a type-0 side when MatchesPermitido(destination value, side
    /// value) holds. A type-1 destination reverses the arguments.
    /// </summary>
    public bool EvaluarMatch(GameObject ficha, GameObject optionDest)
    {
        bool isMatched = false;

        int sup = ficha.gameObject.GetComponent<PieceScript>().superior;
        int supMIType = ficha.gameObject.GetComponent<PieceScript>().superiorType;
        int inf = ficha.gameObject.GetComponent<PieceScript>().inferior;
        int infMIType = ficha.gameObject.GetComponent<PieceScript>().inferiorType;

        int ODwhoIneed = optionDest.gameObject.GetComponent<OpcionDestinoCollider>().whoIneed;
        int ODTypeRe = optionDest.gameObject.GetComponent<OpcionDestinoCollider>().typeRequired;


        //el whoineed qtiene que poder ser cualquiera            
        if (ODwhoIneed == 0) { isMatched = true; };



        // Argument order matters because MatchesPermitido is not symmetric. If the wanted value is
        // 1 and the side is 7, this call is (1, 7), which is true; the type-1 rule with the same
        // values calls (7, 1), which is false.
        if ((ODTypeRe == 0) && (supMIType == 0) && MatchesPermitido(ODwhoIneed, sup))
        {
            isMatched = true;
        }
        if ((ODTypeRe == 0) && (infMIType == 0) && MatchesPermitido(ODwhoIneed, inf))
        {
            isMatched = true;
        }


        if ((ODTypeRe == 1) && (supMIType == 1) && MatchesPermitido(sup, ODwhoIneed))
        {
            isMatched = true;
        }
        if ((ODTypeRe == 1) && (infMIType == 1) && MatchesPermitido(inf, ODwhoIneed))
        {
            isMatched = true;
        }

        return isMatched;
    }

    /// <summary>
    /// Returns true when b appears in the list written for a. Every a from 1 to 28 lists itself, so
    /// equal values always match, and any other a returns false. The relation is not symmetric: (1,
    /// 7) is true but (7, 1) is false.
    /// </summary>
    bool MatchesPermitido(int a, int b)
    {
        bool res = false;

        if (a == 1)
        {
            if (b == 1 || b == 4 || b == 7 || b == 10 || b == 11 || b == 13 || b == 14 || b == 16 || b == 20 || b == 22 || b == 24 || b == 25)
            {
                res = true;
            }
        }
        if (a == 2)
        {
            if (b == 2 || b == 4 || b == 9 || b == 11 || b == 14 || b == 15 || b == 17 || b == 27)
            {
                res = true;
            }
        }
        if (a == 3)
        {
            if (b == 3 || b == 6 || b == 12 || b == 18 || b == 21 || b == 27 || b == 28)
            {
                res = true;
            }
        }
        if (a == 4)
        {
            if (b == 4 || b == 1 || b == 6 || b == 12 || b == 14 || b == 18 || b == 27 || b == 28)
            {
                res = true;
            }
        }
        if (a == 5)
        {
            if (b == 5 || b == 1 || b == 2 || b == 7 || b == 11 || b == 15 || b == 16 || b == 19 || b == 23 || b == 26)
            {
                res = true;
            }
        }
        if (a == 6)
        {
            if (b == 6 || b == 2 || b == 12 || b == 14 || b == 18 || b == 21 || b == 26 || b == 27 || b == 28)
            {
                res = true;
            }
        }
        if (a == 7)
        {
            if (b == 7 || b == 2 || b == 5 || b == 8 || b == 11 || b == 14 || b == 15 || b == 16 || b == 19 || b == 22 || b == 24)
            {
                res = true;
            }
        }
        if (a == 8)
        {
            if (b == 8 || b == 2 || b == 5 || b == 9 || b == 14 || b == 15 || b == 17 || b == 27 || b == 28)
            {
                res = true;
            }
        }
        if (a == 9)
        {
            if (b == 9 || b == 2 || b == 5 || b == 6 || b == 11 || b == 12 || b == 14 || b == 15 || b == 23 || b == 24)
            {
                res = true;
            }
        }
        if (a == 10)
        {
            if (b == 10 || b == 1 || b == 5 || b == 6 || b == 9 || b == 11 || b == 12 || b == 14 || b == 21 || b == 28)
            {
                res = true;
            }
        }
        if (a == 11)
        {
            if (b == 11 || b == 1 || b == 2 || b == 5 || b == 6 || b == 14 || b == 15 || b == 16 || b == 17 || b == 19 || b == 20 || b == 22 || b == 24 || b == 25)
            {
                res = true;
            }
        }
        if (a == 12)
        {
            if (b == 12 || b == 2 || b == 3 || b == 4 || b == 5 || b == 6 || b == 14 || b == 18 || b == 21 || b == 26 || b == 27 || b == 28)
            {
                res = true;
            }
        }
        if (a == 13)
        {
            if (b == 13 || b == 1 || b == 2 || b == 4 || b == 5 || b == 11 || b == 14 || b == 16 || b == 23 || b == 25)
            {
                res = true;
            }
        }
        if (a == 14)
        {
            if (b == 14 || b == 2 || b == 4 || b == 6 || b == 9 || b == 10 || b == 11 || b == 12 || b == 15 || b == 18 || b == 21 || b == 26 || b == 27 || b == 28)
            {
                res = true;
            }
        }
        if (a == 15)
        {
            if (b == 15 || b == 1 || b == 2 || b == 3 || b == 4 || b == 5 || b == 7 || b == 9 || b == 10 || b == 11 || b == 12 || b == 15 || b == 20 || b == 23)
            {
                res = true;
            }
        }
        if (a == 16)
        {
            if (b == 16 || b == 1 || b == 2 || b == 5 || b == 7 || b == 10 || b == 11 || b == 14 || b == 15 || b == 17 || b == 19 || b == 20 || b == 22 || b == 25)
            {
                res = true;
            }
        }
        if (a == 17)
        {
            if (b == 17 || b == 2 || b == 3 || b == 9 || b == 11 || b == 15 || b == 16 || b == 19 || b == 21 || b == 25 || b == 26)
            {
                res = true;
            }
        }
        if (a == 18)
        {
            if (b == 18 || b == 3 || b == 12 || b == 14 || b == 21 || b == 26 || b == 27 || b == 28)
            {
                res = true;
            }
        }
        if (a == 19)
        {
            if (b == 19 || b == 1 || b == 2 || b == 4 || b == 5 || b == 11 || b == 12 || b == 14 || b == 15 || b == 17 || b == 27)
            {
                res = true;
            }
        }
        if (a == 20)
        {
            if (b == 20 || b == 1 || b == 4 || b == 5 || b == 10 || b == 11 || b == 14 || b == 15 || b == 16 || b == 22 || b == 23)
            {
                res = true;
            }
        }
        if (a == 21)
        {
            if (b == 21 || b == 3 || b == 4 || b == 5 || b == 6 || b == 10 || b == 12 || b == 14 || b == 15 || b == 18 || b == 26)
            {
                res = true;
            }
        }
        if (a == 22)
        {
            if (b == 22 || b == 1 || b == 5 || b == 7 || b == 9 || b == 10 || b == 11 || b == 14 || b == 16 || b == 20 || b == 24 || b == 25)
            {
                res = true;
            }
        }
        if (a == 23)
        {
            if (b == 23 || b == 1 || b == 5 || b == 9 || b == 15 || b == 17 || b == 21)
            {
                res = true;
            }
        }
        if (a == 24)
        {
            if (b == 24 || b == 1 || b == 2 || b == 5 || b == 9 || b == 14 || b == 17 || b == 22 || b == 25 || b == 26 || b == 27)
            {
                res = true;
            }
        }
        if (a == 25)
        {
            if (b == 25 || b == 1 || b == 2 || b == 5 || b == 7 || b == 10 || b == 11 || b == 14 || b == 16 || b == 22)
            {
                res = true;
            }
        }
        if (a == 26)
        {
            if (b == 26 || b == 3 || b == 4 || b == 5 || b == 6 || b == 12 || b == 14 || b == 15 || b == 18 || b == 21 || b == 27 || b == 28)
            {
                res = true;
            }
        }
        if (a == 27)
        {
            if (b == 27 || b == 2 || b == 3 || b == 4 || b == 5 || b == 6 || b == 12 || b == 14 || b == 18 || b == 21 || b == 26 || b == 28)
            {
                res = true;
            }
        }
        if (a == 28)
        {
            if (b == 28 || b == 3 || b == 6 || b == 12 || b == 14 || b == 18 || b == 21 || b == 26 || b == 27)
            {
                res = true;
            }
        }

        return res;
    }

    /// <summary>
    /// Sends a piece's position through the local player's command; GetAFichaPosicion applies it by
    /// the same id.
    /// </summary>
    public void ShareFichaPosicion(int id, Vector3 posit)
    {
        player.CmdShareFichaPosicion(id, posit);
    }
    /// <summary>
    /// Sets the world position, not the local one, so the result does not depend on the piece's
    /// current parent.
    /// </summary>
    public void GetAFichaPosicion(int id, Vector3 posit)
    {
        Fichas[id].transform.position = posit;
    }

    /// <summary>
    /// Takes the piece out of the hand and relays the hand before sharing. The shared transform is
    /// the piece's current local position, euler rotation and local scale, plus the destination's
    /// string id.
    /// </summary>
    public void RemoveFromMisFichasAddTotheGameandShare(GameObject ficha, GameObject otro)
    {
        MisFichas.Remove(ficha);
        numMisFichas = MisFichas.Count;
        ReorganizeMisFichasPanel();
        ShareJugadaAprobada(ficha.GetComponent<PieceScript>().id, otro.GetComponent<OpcionDestinoCollider>().id, ficha.transform.localPosition, ficha.transform.eulerAngles, ficha.transform.localScale);
    }

    void ShareJugadaAprobada(int idFicha, string idOpcionDes, Vector3 posit, Vector3 rot, Vector3 scal)
    {
        player.CmdShareJugadaAprobada(idFicha, idOpcionDes, posit, rot, scal);
    }
    /// <summary>
    /// Applies an accepted move by id. It locks the destination and the piece, marks the piece as
    /// on the table, and moves it under SetENJuego with the sent transform.
    /// </summary>
    public void GetJugadaAprobada(int idFicha, string idOpcionDes, Vector3 posit, Vector3 rot, Vector3 scal)
    {
        GameObject ficha = Fichas[idFicha];
        GameObject option = null;
        foreach (GameObject op in TodosOpcionDestino)
        {
            if (op.gameObject.GetComponent<OpcionDestinoCollider>().id == idOpcionDes)
            {
                option = op;
            }
        }


        // Marking the slot usado keeps ShowOptionDestino from showing it again.
        option.gameObject.SetActive(false);
        option.gameObject.GetComponent<OpcionDestinoCollider>().usado = true;
        // Turns off drag, click and mouse-exit handling so the placed piece stays where it is.
        ficha.GetComponent<DragInteractionD>().ableToDrag = false;
        ficha.GetComponent<DragInteractionD>().ableToClic = false;
        ficha.GetComponent<DragInteractionD>().OnMouseExitAbled = false;
        ficha.GetComponent<DragInteractionD>().jugadahecha = true;
        ficha.GetComponent<DragInteractionD>().dragnormal = true;
        // Marks all four slots of the placed piece as in play, so ShowOptionDestino can now offer
        // them.
        ficha.transform.Find("OpcionDestino1").gameObject.GetComponent<OpcionDestinoCollider>().enElJuego = true;
        ficha.transform.Find("OpcionDestino2").gameObject.GetComponent<OpcionDestinoCollider>().enElJuego = true;
        ficha.transform.Find("OpcionDestino3").gameObject.GetComponent<OpcionDestinoCollider>().enElJuego = true;
        ficha.transform.Find("OpcionDestino4").gameObject.GetComponent<OpcionDestinoCollider>().enElJuego = true;
        ficha.GetComponent<PieceScript>().usada = true;
        // Owner 1001 marks a piece on the table, apart from 1000 for the draw pile, so
        // RpcRemoverJugador never moves it back.
        ficha.GetComponent<PieceScript>().owner = 1001;
        // The piece is reparented before the local values are applied, because those values are
        // relative to SetENJuego.
        ficha.transform.parent = SetENJuego.transform;
        ficha.transform.localPosition = posit;
        ficha.transform.eulerAngles = rot;
        ficha.transform.localScale = scal;
    }
    /// <summary>
    /// f is a piece id, the same index used in Fichas.
    /// </summary>
    public void ShowFichaSimbolica(int f)
    {
        if (ShowSimbolicas)
        {
            FichasSimbolicas[f].SetActive(true);
        }
    }

    public void HideFichaSimbolica(int f)
    {
        if (ShowSimbolicas)
        {
            FichasSimbolicas[f].SetActive(false);
        }

    }


    /// <summary>
    /// Runs on every client when a player leaves. Each piece the leaver owned gets owner 1000 and
    /// goes face down into the draw pile; then the pile is relaid and a message and sound play.
    /// </summary>
    [ClientRpc]
    public void RpcRemoverJugador(int numplayerToRemove)
    {

        //sacamos las fichas de ese player y las agregamos a fichas pendientes

        Jugadores.Remove(numplayerToRemove);
        numerojugadores--;//se lo pongo solo a este porque , igual la caida de uno solo hace que i ael otro ya se hayan cambiado
        for (int i = 0; i < Fichas.Count; i++)
        {
            if (Fichas[i].gameObject.GetComponent<PieceScript>().owner == numplayerToRemove)
            {

                // Only pieces still owned by the leaver match; pieces on the table carry 1001 and
                // pieces already in the pile carry 1000.
                Fichas[i].gameObject.GetComponent<PieceScript>().owner = 1000;                
                Fichas[i].gameObject.transform.parent = setPiecesRobarFichas.transform;
                RobarFichas.Add(Fichas[i]);


                Fichas[i].transform.eulerAngles = new Vector3(90, 90, 90);
                Fichas[i].gameObject.GetComponent<PieceScript>().Upside = false;

                FichasSimbolicas[i].transform.eulerAngles = new Vector3(90, 90, 90);
                FichasSimbolicas[i].gameObject.GetComponent<PieceScriptSymbolic>().Upside = false;
            }

        }
        // Relaying after the loop puts the added pieces into one grid, whose scale depends on the
        // new pile size.
        numRobarFichas = RobarFichas.Count;
        ReorganizeRobarFichasPanel();
        TextDisc.text = "Se desconectó " + numplayerToRemove.ToString();
        desconect.Play();
        // The turn is passed on only when the leaver held it, and by the server's client alone,
        // since this runs on every client; otherwise Turno is left unchanged.
        if (Turno == numplayerToRemove && isServer)
        {
            player.CmdCambiarTurno();
        }
        return;
    }

    /// <summary>
    /// Moves Turno to the next higher number in Jugadores, or wraps to the first. For example, with
    /// Jugadores {0, 2, 3}: Turno 0 steps to 1, which is absent, then to 2; Turno 3 wraps to 0. The
    /// while loop ends because the last entry is larger than Turno. The method needs at least one
    /// player in the list.
    /// </summary>
    public void CambiarTurno()
    {
        //si es menor que el ultimo numero de jugador que sigue en Jugadores suma uno
        //hasta el siguiente numero que sigue en Jugadores
        if (Turno < Jugadores[Jugadores.Count - 1])
        {
            bool found = false;

            while (!found)
            {
                Turno = Turno + 1;

                if (Jugadores.Contains(Turno))
                {
                    found = true;
                }
            }
        }

        //si la variable del turno es igual a la ultima posicion el considera que tu eres el ultimo en el turno y todo
        //debe volver al primero entonces pone ese turno en cero.
        else
        {
            // Also covers a Turno at or beyond the last entry, such as a player who left while
            // holding the turn.
            Turno = Jugadores[0];
        }
        printTurno();

        // The first change hides the opening information text; from the third change on, the
        // board-follow component is on.
        cambiosDeTurnos++;
        if (cambiosDeTurnos >= 3)
        {
            tabla.gameObject.GetComponent<TablaFollow>().enabled = true;
        }

        if (cambiosDeTurnos == 1)
        {
            textoInformativoInicial.gameObject.SetActive(false);
        }


        // Rpcjugada is a ClientRpc, so when this runs on the server each client then refreshes
        // which of its pieces may move.
        Rpcjugada();
    }

    /// <summary>
    /// With a single player left the turn text is cleared. Otherwise the local player's turn gets a
    /// larger, light-coloured line, and other turns name the player number in a darker, smaller
    /// line.
    /// </summary>
    void printTurno()
    {

        if (Jugadores.Count == 1)
        {
            TextTurno.text = "";
            return;
        }

        if (Turno == player.playerNumber)
        {           
            TextTurno.text = "Es tu turno ...";
            TextTurno.color = new Color(0.9716f, 0.9559f, 0.385f, 1f);            
            TextTurno.fontSize = 80;
        }
        else
        {
            TextTurno.text = "Es el turno de " + Turno.ToString();
            TextTurno.color = new Color(0.2745f, 0.2313f, 0.0627f, 1f);
            TextTurno.fontSize = 70;
        }

    }

    //lo que pasa es que este boton necesita el playerCONTROLLER para funcionarnn el CMDCAMBIARTURNO

    public void callPlayerCmdBotonFicha()
    {
        player.CmdCambiarTurno();
    }

    /// <summary>
    /// Only pieces currently under the draw-pile parent react; clicks on any other piece do nothing
    /// here.
    /// </summary>
    public void ClicOnFicha(GameObject ficha)
    {

        if (ficha.transform.parent == setPiecesRobarFichas.transform)
        {
            rob.Play();

            ShareRobarFicha(ficha.GetComponent<PieceScript>().id, player.playerNumber);
        }
    }





    public void ShareRobarFicha(int idFicha, int dejugador)
    {
        player.CmdShareRobarFicha(idFicha, dejugador);
    }
    /// <summary>
    /// Runs for every client. The piece leaves the draw pile and gets the drawer as owner. The
    /// drawer adds it face up to the hand; every other client moves it to the others' area at the
    /// origin.
    /// </summary>
    public void GetFichaRobada(int idFicha, int dejugador)
    {

        GameObject ficha = Fichas[idFicha];
        GameObject fichaSim = FichasSimbolicas[idFicha];
        // Removing and relaying here keeps the pile grid closed up on every client, not just the
        // drawer's.
        RobarFichas.Remove(ficha);
        numRobarFichas = RobarFichas.Count;
        ReorganizeRobarFichasPanel();
        ficha.GetComponent<PieceScript>().owner = dejugador;

        if (player.playerNumber == dejugador)
        {
            MisFichas.Add(ficha);
            numMisFichas = MisFichas.Count;

            ficha.transform.parent = setPiecesMisFichas.transform;
            ficha.transform.eulerAngles = new Vector3(-90f, 180f, 0);
            ficha.gameObject.GetComponent<PieceScript>().Upside = true;

            fichaSim.transform.eulerAngles = new Vector3(-90f, 180f, 0);
            fichaSim.gameObject.GetComponent<PieceScriptSymbolic>().Upside = false;



            ReorganizeMisFichasPanel();
        }
        else
        {
            ficha.transform.parent = setPiecesOthersfichas.transform;
            ficha.transform.localPosition = Vector3.zero;

            return;
        }
        return;
    }

    /// <summary>
    /// Enables dragging hand pieces, clicking draw-pile pieces and the turn button only where Turno
    /// equals the local player number; every other client disables all three.
    /// </summary>
    [ClientRpc]
    public void Rpcjugada()
    {
        if (Turno == player.playerNumber)
        {
            foreach (GameObject MisF in MisFichas)
            {
                MisF.gameObject.GetComponent<DragInteractionD>().ableToDrag = true;
            }


            foreach (GameObject MisF in RobarFichas)
            {
                MisF.gameObject.GetComponent<DragInteractionD>().ableToClic = true;
            }


            botonficha.SetActive(true);

        }
        else
        {

            foreach (GameObject MisF in MisFichas)
            {
                MisF.gameObject.GetComponent<DragInteractionD>().ableToDrag = false;
            }

            foreach (GameObject MisF in RobarFichas)
            {
                MisF.gameObject.GetComponent<DragInteractionD>().ableToClic = false;
            }



            botonficha.SetActive(false);
        }

        return;
    }
    /// <summary>
    /// Shows only slots that are unused and belong to a piece on the table; it never hides any.
    /// </summary>
    public void ShowOptionDestino()
    {
        foreach (GameObject OD in TodosOpcionDestino)
        {
            if (OD.gameObject.GetComponent<OpcionDestinoCollider>().usado == false && OD.gameObject.GetComponent<OpcionDestinoCollider>().enElJuego == true)
            {
                OD.gameObject.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Hides every captured slot, whatever its state.
    /// </summary>
    public void HideOptionDestino()
    {
        foreach (GameObject OD in TodosOpcionDestino)
        {
            OD.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Plays the accept sound and shows the accept image for one second.
    /// </summary>
    public void ResultadoShowSi()
    {
        ok.Play();
        StartCoroutine(ShowSi(1.0f));
    }

    public void ResultadoShowNo()
    {
        error.Play();
        StartCoroutine(ShowNo(1.0f));
    }

    /// <summary>
    /// Shows the image, waits sec seconds, then hides it. Each call starts its own coroutine, so an
    /// earlier call's hide can end a later call's display.
    /// </summary>
    IEnumerator ShowSi(float sec)
    {
        ImagenSi.gameObject.SetActive(true);
        yield return new WaitForSeconds(sec);
        ImagenSi.gameObject.SetActive(false);

    }
    IEnumerator ShowNo(float sec)
    {
        ImagenNo.gameObject.SetActive(true);
        yield return new WaitForSeconds(sec);
        ImagenNo.gameObject.SetActive(false);
    }

    /// <summary>
    /// Stops the clock and copies its current text to the final time before showing the winner
    /// panel with the given name.
    /// </summary>
    public void SoyGanador(string nam)
    {
        timerIsRunning = false;//detiene el tiempo
        TextFinalTime.text = TextTime.text;
        PanelGanador.gameObject.SetActive(true);
        TextGanador.text = nam;
        congrats.Play();
    }

    /// <summary>
    /// Application.Quit has no effect inside the Unity editor; it only closes a built player.
    /// </summary>
    public void CerrarJuego()
    {
        Application.Quit();
    }
}
