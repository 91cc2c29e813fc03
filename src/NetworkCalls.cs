using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// One instance exists per connected player; commands run on the server copy, RPCs run on every
/// client copy.
/// </summary>
public class NetworkCalls : NetworkBehaviour
{

    NetworkCallReceiver receiver;
    NetworkCallEmitter emitter;

    public override void OnStartLocalPlayer()
    {
        // Only the local player's instance is handed to the emitter, so game code sends commands
        // through the object this client has authority over.
        emitter = FindObjectOfType<NetworkCallEmitter>();
        emitter.SetNetworkCalls(this);
        // Kept across scene loads so the emitter link and the network connection outlive the scene
        // that created them.
        DontDestroyOnLoad(this.gameObject);
        print("is LocalPlayer");

    }

    /// <summary>
    /// Runs on every client for every player object, so each copy finds its own receiver; a missing
    /// receiver leaves this null and later calls throw.
    /// </summary>
    public override void OnStartClient()
    {
        receiver = FindObjectOfType<NetworkCallReceiver>();
        print("reciever found");
    }

    //Message to call from this object on the game
    //Spawn a box
    [Command]
    public void CmdSpawnBox()
    {
        // Runs on the server, in the server's scene, not on the sending client.
        receiver.SpawnBox();
    }

    //Spawn a mob
    [Command]
    public void CmdSpawnMob(int type, int spawnLocation, int id)
    {
        receiver.SpawnMob(type, spawnLocation, id);
    }

    //Start the game
    [Command]
    public void CmdStartGame()
    {
        receiver.StartGame();
    }

    //Spawn a sound
    [Command]
    public void CmdSpawnSound(int type, int spawnLocation, int id)
    {
        receiver.SpawnSound(type, spawnLocation, id);
    }

    //Use powerup
    [Command]
    public void CmdUsePowerUp(int type)
    {
        receiver.UsePowerUp(type);
    }

    //Message to call from the game client side back
    //Destroy mob
    [ClientRpc]
    public void RpcDestroyMob(int id)
    {
        receiver.DestroyMob(id);
    }

    //Transform mob
    [ClientRpc]
    public void RpcTransformMob(int id)
    {
        receiver.TransformMob(id);
    }

    //Update time
    [ClientRpc]
    public void RpcUpdateTime(float timeRemaining)
    {
        receiver.UpdateTime(timeRemaining);
    }

    //Update the Ammunition
    [ClientRpc]
    public void RpcUpdateAmmunition(int ammunition)
    {
        receiver.UpdateAmmunition(ammunition);
    }

    /// <summary>
    /// Sent from the server to all clients, including the host's own client.
    /// </summary>
    [ClientRpc]
    public void RpcUpdateGaze(Vector3 gaze)
    {
        receiver.UpdateGaze(gaze);
    }

    //Use powerup
    [ClientRpc]
    public void RpcUsePowerUp(int type)
    {
        receiver.UsePowerUp(type);
    }

    //Stop the game
    [ClientRpc]
    public void RpcStop(bool victory)
    {
        receiver.Stop(victory);
    }

    //Replay the game
    [ClientRpc]
    public void RpcReplay()
    {
        receiver.Replay();
    }

}
