// Stand-in for NGUI's UIPlayTween component, which is not on these machines: the game only switches
// it on and off.
using UnityEngine;

public class UIPlayTween : MonoBehaviour
{
}
