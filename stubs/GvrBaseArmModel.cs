// Stand-in for the Google VR SDK's arm model base class, only as far as IGvrArmModelReceiver names it.
using UnityEngine;

public abstract class GvrBaseArmModel : MonoBehaviour
{
}
