using UnityEngine;

/// <summary>
/// On a character's body collider: the gun's OnHit stops the character and counts the kill.
/// </summary>
public class Hit_Body : MonoBehaviour {
	/// <summary>
	/// The character whose Animator After_bullet_hit switches to the death animation.
	/// </summary>
	public GameObject parent;
	/// <summary>
	/// This character is hit; EnemyPositioning stops firing and plays its death once it is set.
	/// </summary>
	public bool stop;
	/// <summary>
	/// A body hit in time saves the hostage: hostage_lifetime fails the mission only while this is
	/// false. Cleared in Start.
	/// </summary>
	public static bool hostage_stage_control;

	void Start () {
		hostage_stage_control = false;
	}

	public void OnHit () {
		stop = true;
		hostage_stage_control = true;
		idletorun.sahi_hit = true;
		GameScene_controller.enemykilled++;
	}
}
