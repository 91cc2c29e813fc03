// Stand-in for Unity's high-level networking (UnityEngine.Networking): a host on this device with no
// transport. StartHost makes the local player from playerPrefab; ConnectRemotePlayer makes the
// player object of an opponent who joined, whose commands then run here as the network would run them.
using System;
using System.Collections.Generic;

namespace UnityEngine.Networking
{
    public class NetworkConnection
    {
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class CommandAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class ClientRpcAttribute : Attribute
    {
    }

    public class NetworkBehaviour : MonoBehaviour
    {
        public virtual void OnStartClient()
        {
        }

        public virtual void OnStartLocalPlayer()
        {
        }
    }

    public class NetworkManager : MonoBehaviour
    {
        public static NetworkManager singleton;

        public GameObject playerPrefab;

        List<GameObject> players = new List<GameObject>();

        /// <summary>
        /// Only one manager is kept across scenes; a later one destroys itself.
        /// </summary>
        void Awake()
        {
            if (singleton != null)
            {
                Destroy(gameObject);
                return;
            }
            singleton = this;
            DontDestroyOnLoad(gameObject);
        }

        public void StartHost()
        {
            AddPlayer().ForEach(b => b.OnStartLocalPlayer());
        }

        public GameObject ConnectRemotePlayer()
        {
            AddPlayer();
            return players[players.Count - 1];
        }

        public void StopHost()
        {
            players.ForEach(Destroy);
            players.Clear();
        }

        public virtual void OnServerError(NetworkConnection conn, int errorCode)
        {
        }

        List<NetworkBehaviour> AddPlayer()
        {
            GameObject player = Instantiate(playerPrefab);
            players.Add(player);
            List<NetworkBehaviour> behaviours = player.components.FindAll(c => c is NetworkBehaviour).ConvertAll(c => (NetworkBehaviour)c);
            behaviours.ForEach(b => b.OnStartClient());
            return behaviours;
        }
    }
}
