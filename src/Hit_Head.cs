using UnityEngine;

/// <summary>
/// On a character's head collider: the gun's OnHit marks the shot as a headshot and counts it.
/// </summary>
public class Hit_Head : MonoBehaviour {
	/// <summary>
	/// The character whose Animator After_bullet_hit switches to the death animation.
	/// </summary>
	public GameObject parent;
	/// <summary>
	/// This shot is a headshot; After_bullet_hit shows the headshot badge when it is set. Cleared in Start.
	/// </summary>
	public static bool hitfrhead;

	void Start () {
		hitfrhead = false;
	}

	public void OnHit () {
		hitfrhead = true;
		idletorun.sahi_hit = true;
		GameScene_controller.headshotscore++;
		GameScene_controller.enemykilled++;
	}
}
