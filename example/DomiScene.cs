using System;
using System.Collections.Generic;
using Mirror;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The DomiD scene, built in code as the Unity scene holds it: the objects that the scripts find
/// by name or are handed in their public fields. Art and sound are blank placeholders. The camera
/// looks down on the x/z table; prefabs lie under an inactive holder, so that only their copies
/// take part.
/// </summary>
public class DomiScene
{
    public Camera camera;
    public GameObject canvas;
    public GameObject panelserver;
    public GameObject BotonFicha;
    public Text address;
    public GameD gameD;
    public DataInitialReceiver initial;
    public DOMIMANAGERNET manager;
    // The panels and images that the start reports as shown or hidden.
    public List<GameObject> panels = new List<GameObject>();
    // Each button: the panel it sits on, and what it calls.
    public Dictionary<string, (GameObject on, Action click)> buttons;

    public DomiScene()
    {
        PlayerLoop.Reset();
        NetworkServer.Shutdown();
        GameObject prefabs = new GameObject("Prefabs");
        prefabs.SetActive(false);

        camera = new GameObject("Main Camera", typeof(Camera)).GetComponent<Camera>();
        camera.tag = "MainCamera";
        camera.orthographicSize = 12;
        camera.transform.position = new Vector3(0, 30, 0);
        camera.transform.eulerAngles = new Vector3(90, 0, 0);

        // The user interface.
        canvas = new GameObject("Canvas", typeof(RectTransform));
        address = Texts(null, canvas, "address")[0];
        panelserver = Child("panelserver", canvas, false);
        GameObject panelOtrosClientes2 = Child("PanelOtrosClientes2", canvas, false);
        GameObject panelJuego = Child("PanelJuego", canvas, false);
        BotonFicha = Child("BotonFicha", panelJuego, true);
        GameObject imagenSi = Child("ImagenSi", canvas, false);
        GameObject imagenNo = Child("ImagenNo", canvas, false);
        GameObject panelGanador = Child("PanelGanador", canvas, false);
        panels.AddRange(new[] { panelJuego, panelOtrosClientes2, panelserver, panelGanador, imagenSi, imagenNo, BotonFicha });
        GameObject bandeja = Child("PanelBandeja", canvas, true, typeof(RectTransform));
        for (int i = 0; i < 5; i++)
        {
            Child("PlayerPosition" + i, bandeja, true, typeof(RectTransform)).transform.localPosition = new Vector3(-400 + 200 * i, 0, 0);
        }

        // The table: the hand, the draw pile, the other players' tiles (out of sight), the
        // large copies and the board, whose one first slot takes any tile.
        GameObject gameGame = new GameObject("GameGame");
        gameGame.SetActive(false);
        GameObject tabla = Child("tabla", gameGame, true, typeof(TablaFollow));
        GameObject setENJuego = Child("SetENJuego", tabla, true);
        GameObject first = Slot("OpcionDestino0", setENJuego, new Vector3(0, 0, 2));
        first.transform.eulerAngles = new Vector3(-90f, 180f, 0);
        first.GetComponent<OpcionDestinoCollider>().enElJuego = true;
        first.GetComponent<OpcionDestinoCollider>().id = "inicial";

        // Prefabs: a tile with its four slots laid around it (its length runs along local y), the
        // large symbolic copy, the 28 shapes of each kind and the player. Local z is the height: a
        // tile's box stands above a slot's, so a tile held on a slot stays under the pointer, and
        // one dragged at 0.6 still meets the slot.
        GameObject piece = Child("piece", prefabs, true, typeof(PieceScript), typeof(DragInteractionD), typeof(OnMouseOverFichaFichaSimbolic), typeof(BoxCollider));
        piece.tag = "ficha";
        piece.GetComponent<BoxCollider>().size = new Vector3(1, 2, 1.4f);
        Slot("OpcionDestino1", piece, new Vector3(0, 2, 0));
        Slot("OpcionDestino2", piece, new Vector3(0, -2, 0));
        Slot("OpcionDestino3", piece, new Vector3(1, 0.5f, 0));
        Slot("OpcionDestino4", piece, new Vector3(-1, -0.5f, 0));

        GameObject g = new GameObject("GameD", typeof(FichasPrefabsD), typeof(GameD));
        gameD = g.GetComponent<GameD>();
        FichasPrefabsD fichas = g.GetComponent<FichasPrefabsD>();
        fichas.piece = piece;
        fichas.PieceSimbolica = Child("PieceSimbolica", prefabs, true, typeof(PieceScriptSymbolic));
        for (int i = 1; i <= 28; i++)
        {
            typeof(FichasPrefabsD).GetField("shape" + i).SetValue(fichas, Child("shape" + i, prefabs, true, typeof(ShapeScript)));
            typeof(FichasPrefabsD).GetField("shapeT" + i).SetValue(fichas, Child("shapeT" + i, prefabs, true, typeof(ShapeScript)));
        }
        gameD.PanelJuego = panelJuego;
        gameD.PanelOtrosClientes2 = panelOtrosClientes2;
        gameD.GameGame = gameGame;
        gameD.ImagenSi = imagenSi;
        gameD.ImagenNo = imagenNo;
        gameD.PanelGanador = panelGanador;
        gameD.tabla = tabla;
        gameD.SetENJuego = setENJuego;
        gameD.setPiecesMisFichas = Child("setPiecesMisFichas", gameGame, true);
        gameD.setPiecesMisFichas.transform.position = new Vector3(-14, 0, -6);
        gameD.setPiecesRobarFichas = Child("setPiecesRobarFichas", gameGame, true);
        gameD.setPiecesRobarFichas.transform.position = new Vector3(14, 0, 10);
        gameD.setPiecesOthersfichas = Child("setPiecesOthersfichas", gameGame, true);
        gameD.setPiecesOthersfichas.transform.position = new Vector3(0, 0, 40);
        gameD.SETFichasSimbolicas = Child("SETFichasSimbolicas", gameGame, true);
        gameD.SETFichasSimbolicas.transform.position = new Vector3(-14, 5, 6);
        gameD.textoInformativoInicial = Texts(null, panelJuego, "textoInformativoInicial")[0].gameObject;
        gameD.textoInformativoInicial.GetComponent<Text>().text = "Arrastra una ficha a un hueco del tablero";
        Texts(gameD, panelJuego, "TextNumJ", "TextiniciaTurno", "Textnumfichas", "TextPlayernum", "TextTurno", "Textlist", "TextDisc", "TextTime");
        Texts(gameD, panelGanador, "TextGanador", "TextFinalTime");
        foreach (string sound in new[] { "bambu", "ok", "error", "rob", "clic", "congrats", "ganar", "desconect" })
        {
            typeof(GameD).GetField(sound).SetValue(gameD, Child(sound, g, true, typeof(AudioSource)).GetComponent<AudioSource>());
        }

        initial = new GameObject("Initial", typeof(DataInitialReceiver)).GetComponent<DataInitialReceiver>();

        GameObject player = Child("Player", prefabs, true, typeof(RectTransform), typeof(NetworkIdentity), typeof(PlayerDomiD));
        Texts(player.GetComponent<PlayerDomiD>(), player, "PlayerNameText", "PlayerDataText", "PlayerRandomText", "PlayerNunJugadores", "PlayerScoreText");

        manager = new GameObject("NetworkManager", typeof(DOMIMANAGERNET)).GetComponent<DOMIMANAGERNET>();
        manager.playerPrefab = player;
        manager.panelserver = panelserver;
        manager.TilteServer = Texts(null, panelserver, "TilteServer")[0];
        manager.TilteServer.text = "Servidor";
        manager.GameD = g;
        manager.address = address;

        buttons = new Dictionary<string, (GameObject, Action)>
        {
            { "host", (canvas, manager.StartH) },
            { "join", (canvas, manager.StartC) },
            { "solo", (canvas, manager.juego1persona) },
            { "deal", (panelserver, manager.Updatenumerojugadores) },
            { "pass", (BotonFicha, gameD.callPlayerCmdBotonFicha) },
            { "close", (canvas, gameD.CerrarJuego) },
        };
    }

    // A button on a hidden panel does nothing.
    public void Click(string button)
    {
        (GameObject on, Action click) = buttons[button];
        if (on.activeInHierarchy)
        {
            click();
        }
    }

    // The name field hands its text to the initial data; the address field calls lala as it
    // changes and SetHostname when it is left.
    public void TypeName(string text)
    {
        initial.setPlayerName(text);
    }

    public void TypeAddress(string text)
    {
        address.text = text;
        manager.lala();
        manager.SetHostname(text);
    }

    static GameObject Child(string name, GameObject parent, bool active, params Type[] components)
    {
        GameObject go = new GameObject(name, components);
        go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    // A slot with its collider, tagged as GameD and the tiles look for it.
    static GameObject Slot(string name, GameObject parent, Vector3 local)
    {
        GameObject slot = Child(name, parent, true, typeof(OpcionDestinoCollider), typeof(BoxCollider));
        slot.tag = "OpcionDestino";
        slot.transform.localPosition = local;
        slot.GetComponent<BoxCollider>().size = new Vector3(0.9f, 1.9f, 1.2f);
        return slot;
    }

    // Text objects under a parent, handed to the target's fields of the same names.
    static Text[] Texts(object target, GameObject parent, params string[] names)
    {
        Text[] texts = Array.ConvertAll(names, n => Child(n, parent, true, typeof(Text)).GetComponent<Text>());
        for (int i = 0; i < names.Length && target != null; i++)
        {
            target.GetType().GetField(names[i]).SetValue(target, texts[i]);
        }
        return texts;
    }
}
