using UnityEngine;

/// <summary>
/// Weapon building: its gain and cost, which BossOut resets beside Barrack and Barn.
/// </summary>
public class Weapon : MonoBehaviour {

	public int Weaponi;
	public int NeedGod;
}
