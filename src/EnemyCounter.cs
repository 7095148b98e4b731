using UnityEngine;

/// <summary>
/// Counts the objects tagged "Enemy". Health clears a dying enemy's tag, so it drops out of the
/// count, and the mission is won when none is left.
/// </summary>
public class EnemyCounter : MonoBehaviour {

	public static int enemies;
	public static int Totalenemies;

	// Counted in Awake so that no Update reads 0 before the count is made.
	void Awake () {
		Totalenemies = enemies = GameObject.FindGameObjectsWithTag("Enemy").Length;
	}

	void Update () {
		enemies = GameObject.FindGameObjectsWithTag("Enemy").Length;
	}
}
