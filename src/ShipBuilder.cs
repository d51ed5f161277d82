using UnityEngine;

/// <summary>
/// Builds the level's boss.
/// </summary>
public class ShipBuilder : MonoBehaviour {
	public void SetupScene(int level) {
		GameObject boss = new GameObject("Boss " + level);
		boss.tag = "BossTag";
	}
}
