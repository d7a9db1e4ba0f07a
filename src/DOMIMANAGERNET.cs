/*
 * Runs the Mirror session and, on the server, deals the pieces. StartH and StartC set the address
 * before starting, and OnServerAddPlayer numbers each player from a counter and records its
 * connection. Updatenumerojugadores picks the opening turn and the pieces per player, pairs each
 * of the 28 shapes with a different one, then shuffles and assigns the pairs. It sends the result
 * to GameD through its Rpc methods.
 */
using System.Collections.Generic;
using Mirror;
using UnityEngine;
using UnityEngine.UI;

public class DOMIMANAGERNET : NetworkManager
{
  public GameObject panelserver;
  public Text TilteServer;
  public GameObject GameD;
  void Awake()
  {
    manager = GetComponent<NetworkManager>();
  }
  int clientIndex = 0;
  /// <summary>
  /// ClienteIndices and ClienteConecciones are parallel lists: entry k of each belongs to the same
  /// player, so they must be added to and removed from together.
  /// </summary>
  List<int> ClienteIndices;
  List<NetworkConnection> ClienteConecciones;

  public int iniciaTurno = 0;
  public int numfichas = 0;

  List<int> listA;
  List<int> listB;
  List<int> listC;
  List<int> listJ;
  List<int> listAA;
  List<int> listCC;
  int numShapes = 0;
  public Text address;
  public void SetHostname(string hostname)
  {
    manager.networkAddress = hostname;
  }
  public void StartH()
  {
    // An empty address field falls back to the loopback address, so a host and a client on one
    // machine connect without typing anything.
    if (address.text == "")
    {
      manager.networkAddress = "127.0.0.1";
    }
    else
    {
      manager.networkAddress = address.text;
    }
    StartHost();
  }
  public void StartC()
  {
    if (address.text == "")
    {
      manager.networkAddress = "127.0.0.1";
    }
    else
    {
      manager.networkAddress = address.text;
    }
    StartClient();
  }

  public void lala()
  {
    manager.networkAddress = address.text;
  }
  bool juego1p;

  public void juego1persona()
  {
    juego1p = true;
    StartH();
  }

  void Start()
  {
    ClienteIndices = new List<int>();
    ClienteConecciones = new List<NetworkConnection>();

    listA = new List<int>();
    listB = new List<int>();
    listC = new List<int>();
    listJ = new List<int>();
    listAA = new List<int>();
    listCC = new List<int>();
    numShapes = 28;
    juego1p = false;

  }

  void Update()
  {

  }
  NetworkManager manager;

  public override void OnStartServer()
  {
    base.OnStartServer();
  }

  public override void OnServerDisconnect(NetworkConnection conn)
  {
    base.OnServerDisconnect(conn);
    // Positions here are 1-based. ClienteIndices holds playerNumber + 1 for each connection, and
    // RpcRemoverJugador takes the player number.
    for (int i = 1; i <= ClienteIndices.Count; i++)
    {
      if (ClienteConecciones[i - 1] == conn)
      {

        GameD.GetComponent<GameD>().RpcRemoverJugador(ClienteIndices[i - 1] - 1);
        ClienteConecciones.Remove(conn);
        ClienteIndices.RemoveAt(i - 1);

      }
    }
  }
  public override void OnServerAddPlayer(NetworkConnection conn)
  {

    GameObject player = Instantiate(playerPrefab);

    PlayerDomiD playerScript = player.GetComponent<PlayerDomiD>();
    // playerNumber takes the counter before it is incremented, so the first player gets 0 and
    // ClienteIndices records 1. The counter never goes down on disconnect, so numbers are not
    // reused.
    playerScript.playerNumber = clientIndex;
    playerScript.PlayerName = "Jugador";
    playerScript.playerdata = "lalalla";
    playerScript.randomnumber = Random.Range(100, 1000);

    playerScript.numerojugadores = 0;
    clientIndex++; //si empieza en 0 debe recibir el 1, es decir primero suma y luego identifica.
    NetworkServer.AddPlayerForConnection(conn, player);

    ClienteIndices.Add(clientIndex);
    ClienteConecciones.Add(conn);
    if (clientIndex == 1)
    {
      showAdminPanel();
    }

    if (juego1p)
    {
      Updatenumerojugadores();

    }

  }

  void showAdminPanel()
  {
    panelserver.SetActive(true);
  }

  public void Updatenumerojugadores()
  {
    // Random.Range with int arguments excludes the upper bound, so the opening turn is a player
    // number from 0 to clientIndex - 1.
    iniciaTurno = Random.Range(0, clientIndex);

    switch (clientIndex)
    {
      case 1:
        numfichas = 18;
        break;
      case 2:
        numfichas = 10;
        break;
      case 3:
        numfichas = 7;
        break;
      case 4:
        numfichas = 5;
        break;
      case 5:
        numfichas = 4;
        break;
      default:
        numfichas = 5;
        break;
    }

    GameD.GetComponent<GameD>().RpcupdateNumJugadores(clientIndex, iniciaTurno, numfichas);
    for (int i = 1; i <= numShapes; i++)
    { //no metas más de 28
      listA.Add(i);
    }
    // Repeats whole passes until one deals every value: a pass where some i draws only itself
    // leaves listB non-empty and retry true. The result in listC is a permutation of 1..numShapes
    // with listC[i-1] != i, so no shape is paired with itself.
    bool retry = true;
    while (retry)
    {
      listB.Clear();
      listC.Clear();

      for (int j = 1; j <= numShapes; j++)
      {
        listB.Add(j);
      }
      for (int i = 1; i <= numShapes; i++)
      {

        int rand = Random.Range(0, listB.Count);
        if (listB[rand] != i)
        {
          listC.Add(listB[rand]);
          listB.Remove(listB[rand]);
          if (listB.Count == 0)
          {
            retry = false;
          }
        }
        else
        {
          if (listB.Count == 1)
          {
            retry = true;
          }
        }
      }
    }

    int numeroJugador = 0;
    int numeroFicha = 0;

    while (listA.Count > 0)
    {
      // Taking the same index from listA and listC keeps each shape with its partner while
      // shuffling the order of the pairs.
      int rand = Random.Range(0, listA.Count);

      listAA.Add(listA[rand]);
      listCC.Add(listC[rand]);

      listA.Remove(listA[rand]);
      listC.Remove(listC[rand]);

      // Deals numfichas pairs to player 0, then numfichas to player 1, and so on, and every pair
      // after the last player gets 1000. For example, 2 players with 10 each gives pairs 1-10 to
      // player 0, 11-20 to player 1 and 21-28 to 1000.
      if (numeroFicha <= numfichas - 1)
      {
        numeroFicha++;
      }
      else
      {

        numeroFicha = 1;
        if (numeroJugador <= clientIndex - 2)
        {
          numeroJugador++;

        }
        else
        {
          numeroJugador = 1000;
        }

      }
      listJ.Add(numeroJugador);
    }

    GameD.GetComponent<GameD>().RpcupdateListas(listAA, listCC, listJ);
    panelserver.SetActive(false);
    GameD.GetComponent<GameD>().Rpcjugada();
  }
}
