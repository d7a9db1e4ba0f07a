using UnityEngine;
using Mirror;
using UnityEngine.UI;

public class PlayerDomiD : NetworkBehaviour
{
    private GameObject GameD;

    //クラスの変数を宣言していくスペース
    [Header("DomiPlayer components")]
    public RectTransform rectTransform;

    [Header("Child Text Objects")]
    // Text objects (to reference them later)
    public Text PlayerNameText;
    public Text PlayerDataText;
    public Text PlayerRandomText;
    public Text PlayerNunJugadores;
    // this is the text (the count) of tiles of the player
    public Text PlayerScoreText;


    // Networked variables, synced on all clients
    [Header("Variables sincronizadas")]
    [SyncVar]
    // this is the name of the player
    public string PlayerName;
    [SyncVar]
    /*this is the number of this player */ public int playerNumber;
    [SyncVar]
    public string playerdata;
    [SyncVar]
    // this is a random number 
    public int randomnumber;
    [SyncVar]
    /* this is the number of players */ public int numerojugadores;
    [SyncVar]
    //  This is the score of the players
    public int PlayerScore;

    //cambiar turno
    [Command]
    public void CmdCambiarTurno()
    {
        // The server only relays this. Each client's GameD advances the turn itself.
        RpcCambiarValorTurno();
    }
    [ClientRpc]
    public void RpcCambiarValorTurno()
    {
        GameD.GetComponent<GameD>().CambiarTurno();
    }

    /// <summary>
    /// Runs only for the local player whose number is not 0.
    /// </summary>
    private void showOtherClientsPanel()
    {
        // only if not server
        if (playerNumber != 0 && isLocalPlayer)
        {
            // show top panel with other clients
            GameD.GetComponent<GameD>().showPanelOtrosClientes2(playerNumber);
        }
    }

    [Command]
    public void CmdSetMyPlayerName(string name)
    {
        RpcTellEverybodyElseMyPlayerNamel(name);
    }
    // and well the RPC
    [ClientRpc]
    public void RpcTellEverybodyElseMyPlayerNamel(string name)
    {
        PlayerName = name;
        PlayerNameText.text = PlayerName.ToString();
    }


    [Command]
    public void CmdSetMyPlayerScore(int sc)
    {
        RpcTellEverybodyElseMyPlayerScore(sc);
    }
    // and well the RPC
    [ClientRpc]
    public void RpcTellEverybodyElseMyPlayerScore(int sc)
    {
        PlayerScore = sc;
        PlayerScoreText.text = PlayerScore.ToString();
    }

    // fichas
    [Command]
    public void CmdShareFichaPosicion(int id, Vector3 posit)
    {
        RpcShareFichaPosicion(id, posit);
    }

    // and well the RPC
    [ClientRpc]
    public void RpcShareFichaPosicion(int id, Vector3 posit)
    {
        GameD.GetComponent<GameD>().GetAFichaPosicion(id, posit);
    }

    //+++jugada aprobada
    [Command]
    public void CmdShareJugadaAprobada(int idFicha, string idOpcionDes, Vector3 posit, Vector3 rot, Vector3 scal)
    {
        // The play is broadcast before the score is lowered, so clients place the tile first. When
        // the count reaches 0, only the winner RPC goes out: the turn does not change and no score
        // RPC is sent.
        RpcShareJugadaAprobada(idFicha, idOpcionDes, posit, rot, scal);
        PlayerScore = PlayerScore - 1;
        
        if (PlayerScore == 0)
        {
            RpcSoyGanador();
        }
        else
        {        
            RpcTellEverybodyElseMyPlayerScore(PlayerScore);
            RpcCambiarValorTurno();
        }
    }
    [ClientRpc]
    public void RpcShareJugadaAprobada(int idFicha, string idOpcionDes, Vector3 posit, Vector3 rot, Vector3 scal)
    {
        GameD.GetComponent<GameD>().GetJugadaAprobada(idFicha, idOpcionDes, posit, rot, scal);
    }

    [ClientRpc]
    public void RpcSoyGanador()
    {
        // The winner is shown using this player's name label as it reads on each receiving client.
        GameD.GetComponent<GameD>().SoyGanador(PlayerNameText.text);
    }

    //robar ficha
    [Command]
    public void CmdShareRobarFicha(int idFicha, int dejugador)
    {
        RpcShareRobarFicha( idFicha, dejugador);
        // Drawing a tile adds one to this player's tile count and always passes the turn, whatever
        // the count.
        PlayerScore = PlayerScore + 1;
        RpcTellEverybodyElseMyPlayerScore(PlayerScore);
        RpcCambiarValorTurno();
    }
    [ClientRpc]
    public void RpcShareRobarFicha(int idFicha, int dejugador)
    {
        GameD.GetComponent<GameD>().GetFichaRobada(idFicha, dejugador);
    }

    // here we get the name and StartClient is called on client when launching
    public override void OnStartClient()
    {
        base.OnStartClient();

        // Every RPC handler here uses GameD, so it has to be found before any of them runs.
        this.GameD = GameObject.Find("GameD");

        showOtherClientsPanel();

        // The label starts as the synced name plus the player number. The name RPC later replaces
        // it.
        PlayerNameText.text = PlayerName.ToString() + "-" + playerNumber.ToString();
        PlayerDataText.text = playerdata;
        PlayerRandomText.text = randomnumber.ToString();
        PlayerNunJugadores.text = numerojugadores.ToString();


        // get the player name from the initial data
        string playerNameInDomiInit = GameObject.Find("Initial").GetComponent<DataInitialReceiver>().PlayerName;
        // An empty name becomes "Jugador-N". Any other name gets "-N" appended, so player 2 with
        // no name becomes "Jugador-2".
        if (playerNameInDomiInit == "")
        {
            // the player name is not written in the initial data, then Jugador-1, Jugador-2
            playerNameInDomiInit = "Jugador-" + playerNumber.ToString();
        }
        else
        {
            playerNameInDomiInit = playerNameInDomiInit + "-" + playerNumber.ToString();
        }

        // enviamos al servidor el playername
        CmdSetMyPlayerName(playerNameInDomiInit);

        // colocar el jugador en la bandeja
        transform.SetParent(GameObject.Find("PanelBandeja").transform);
        rectTransform = GetComponent<RectTransform>();

        // Player numbers 0 to 4 map to PlayerPosition0 to PlayerPosition4. Any other number leaves
        // the position as it was after reparenting.
        switch (playerNumber)
        {
            default:
                break;
            case 0:
                rectTransform.position = GameObject.Find("PlayerPosition0").GetComponent<RectTransform>().position;
                break;
            case 1:
                rectTransform.position = GameObject.Find("PlayerPosition1").GetComponent<RectTransform>().position;
                break;
            case 2:
                rectTransform.position = GameObject.Find("PlayerPosition2").GetComponent<RectTransform>().position;
                break;
            case 3:
                rectTransform.position = GameObject.Find("PlayerPosition3").GetComponent<RectTransform>().position;
                break;
            case 4:
                rectTransform.position = GameObject.Find("PlayerPosition4").GetComponent<RectTransform>().position;
                break;
        }
        // securidad:
        transform.localScale = new Vector3(1, 1, 1);
    }




}
