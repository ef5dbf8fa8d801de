using UnityEngine;

/// <summary>
/// Armor building: its gain and cost, which BossOut resets beside Barrack and Barn.
/// </summary>
public class Armor : MonoBehaviour {

	public int Armori;
	public int NeedGod;
}
