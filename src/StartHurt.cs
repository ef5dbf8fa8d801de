using UnityEngine;

/// <summary>
/// Holds r, which Boss reads after a kill.
/// </summary>
public class StartHurt : MonoBehaviour {

	public int r;
}
