using UnityEngine;



/// <summary>
/// Flies toward an enemy while spinning, and removes itself when it gets there or the enemy is
/// gone.
/// </summary>
public class hint_mover : MonoBehaviour {
	GameObject enemy_player;
	float speed = 25;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// get_enemy_obj must be called before the first Update, or the hint destroys itself at
		// once.
		if (enemy_player == null) {
			Destroy (gameObject);
			return;
		}
		transform.position = Vector3.MoveTowards (transform.position, enemy_player.transform.position, speed * Time.deltaTime);
		transform.Rotate (100 * Time.deltaTime, 0, 0);
		// MoveTowards lands exactly on the target when within one step, so exact equality is
		// reached.
		if (transform.position == enemy_player.transform.position) {
			Destroy (gameObject);
		}
	}

	public void get_enemy_obj (GameObject enemy_to_reach) {
		enemy_player = enemy_to_reach;
	}
		
}
