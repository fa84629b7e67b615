using UnityEngine;

/// <summary>
/// On a gate's collider: tag is the stat number the gate reports when it is passed.
/// </summary>
public class Hurdle : MonoBehaviour
{
		public new int tag;
}
