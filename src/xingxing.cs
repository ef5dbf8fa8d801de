using UnityEngine;

/// <summary>
/// The lives (stars) left: Boss spends one per loss, TheBuy sells them and BossOut refills them.
/// </summary>
public class xingxing : MonoBehaviour {

	public int xx;
}
