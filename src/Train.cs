using UnityEngine;

/// <summary>
/// Train building: its gain and cost, which BossOut resets beside Barrack and Barn.
/// </summary>
public class Train : MonoBehaviour {

	public int Traini;
	public int NeedGod;
}
