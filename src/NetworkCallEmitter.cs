/*
 * Persistent object that forwards game events to a NetworkCalls instance by calling its matching
 * Rpc methods. SetNetworkCalls must run before any forwarding call.
 */
using UnityEngine;

public class NetworkCallEmitter : MonoBehaviour {
    private NetworkCalls networkCalls;
    private static bool created = false;

    void Awake() {
        // Only the first instance is kept across scenes, and later duplicates are destroyed.
        if (!created) {
            DontDestroyOnLoad(this.transform.gameObject);
            created = true;
        }
        else {
            DestroyImmediate(this.gameObject);
        }
    }

    /// <summary>
    /// Must be called before DestroyMob, TransformMob and the other forwarders. Only UpdateGaze
    /// checks for a missing reference and skips the call.
    /// </summary>
    public void SetNetworkCalls(NetworkCalls networkCalls) {
        this.networkCalls = networkCalls;
    }

    public void DestroyMob(int id) {
        networkCalls.RpcDestroyMob(id);
    }

    public void TransformMob(int id) {
        networkCalls.RpcTransformMob(id);
    }

    public void UpdateTime(float timeRemaining) {
        networkCalls.RpcUpdateTime(timeRemaining);
    }

    public void UpdateAmmunition(int ammunition) {
        networkCalls.RpcUpdateAmmunition(ammunition);
    }

    public void UpdateGaze(Vector3 gaze) {
        if (networkCalls != null) networkCalls.RpcUpdateGaze(gaze);
    }

    public void UsePowerUp(int type) {
        networkCalls.RpcUsePowerUp(type);
    }

    public void Stop(bool victory) {
        networkCalls.RpcStop(victory);
    }

    public void Replay() {
        networkCalls.RpcReplay();
    }
}
