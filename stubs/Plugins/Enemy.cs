// Stand-in for the AI kit's ground AI component (Enemy), not the kit itself: the scripts only switch
// it on when a parachutist lands.
using UnityEngine;

public class Enemy : MonoBehaviour
{
}
