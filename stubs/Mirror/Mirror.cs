// Stand-in for the Mirror networking library. One process, one world: the host's. Commands and
// ClientRpcs are plain calls in that world, and the attributes only mark them; a remote client's
// command is the same call on its player object. A client joins only the server of this process.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mirror
{
    public class SyncVarAttribute : Attribute
    {
    }

    public class CommandAttribute : Attribute
    {
    }

    public class ClientRpcAttribute : Attribute
    {
    }

    public class NetworkIdentity : MonoBehaviour
    {
        public bool isLocalPlayer;
    }

    public class NetworkBehaviour : MonoBehaviour
    {
        public bool isLocalPlayer
        {
            get
            {
                NetworkIdentity identity = GetComponent<NetworkIdentity>();
                return identity != null && identity.isLocalPlayer;
            }
        }

        // Every object lives in the host's world, so it is the server's while the server runs.
        public bool isServer
        {
            get { return NetworkServer.active; }
        }

        public virtual void OnStartClient()
        {
        }
    }

    public class NetworkConnection
    {
        public int connectionId;
        public NetworkIdentity identity;

        // The server drops the connection and tells the manager.
        public void Disconnect()
        {
            if (NetworkServer.connections.Remove(connectionId))
            {
                NetworkManager.singleton.OnServerDisconnect(this);
            }
        }
    }

    public static class NetworkClient
    {
        // The local client's connection.
        public static NetworkConnection connection;
    }

    public static class NetworkServer
    {
        public static bool active;
        public static Dictionary<int, NetworkConnection> connections = new Dictionary<int, NetworkConnection>();
        internal static int nextConnectionId;

        // The host's client sees every spawn, so OnStartClient runs for each player added.
        public static void AddPlayerForConnection(NetworkConnection conn, GameObject player)
        {
            conn.identity = player.GetComponent<NetworkIdentity>();
            conn.identity.isLocalPlayer = conn == NetworkClient.connection;
            foreach (NetworkBehaviour behaviour in player.GetComponents<NetworkBehaviour>())
            {
                behaviour.OnStartClient();
            }
        }

        // Stops the server and forgets its connections and the local client's.
        public static void Shutdown()
        {
            active = false;
            connections.Clear();
            nextConnectionId = 0;
            NetworkClient.connection = null;
        }
    }

    public class NetworkManager : MonoBehaviour
    {
        public static NetworkManager singleton;
        public string networkAddress = "localhost";
        public GameObject playerPrefab;

        // The server of this process starts, then the local client joins it.
        public void StartHost()
        {
            singleton = this;
            NetworkServer.active = true;
            OnStartServer();
            Join(true);
        }

        // Joins the server of this process, over loopback only.
        public void StartClient()
        {
            if (!NetworkServer.active || (networkAddress != "localhost" && !networkAddress.StartsWith("127.")))
            {
                Debug.Log("No server answers at " + networkAddress + ": nothing joined.");
                return;
            }
            Join(false);
        }

        void Join(bool local)
        {
            NetworkConnection conn = new NetworkConnection();
            conn.connectionId = NetworkServer.nextConnectionId++;
            NetworkServer.connections[conn.connectionId] = conn;
            if (local)
            {
                NetworkClient.connection = conn;
            }
            singleton.OnServerAddPlayer(conn);
        }

        public virtual void OnStartServer()
        {
        }

        public virtual void OnServerAddPlayer(NetworkConnection conn)
        {
            NetworkServer.AddPlayerForConnection(conn, Instantiate(playerPrefab));
        }

        public virtual void OnServerDisconnect(NetworkConnection conn)
        {
            if (conn.identity != null)
            {
                Destroy(conn.identity.gameObject);
            }
        }
    }
}
