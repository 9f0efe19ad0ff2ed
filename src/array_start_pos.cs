/*
 * Places the player at a start point, then spawns a batch of enemies, one per frame, once another
 * script sets can_gen and enemy_to_spawn.
 */
using UnityEngine;


public class array_start_pos : MonoBehaviour {

	public Transform player_start_pos;
	public Transform[] enemy_start_pos;
	public GameObject[] enemy;
	[HideInInspector]
	public bool can_gen;
	int last_pos;
	/// <summary>
	/// Any value of zero or less, like the default -1, means nothing spawns until another script
	/// assigns a count.
	/// </summary>
	public int enemy_to_spawn = -1;

	// Use this for initialization
	void Awake () {
		
		GameObject player = GameObject.FindGameObjectWithTag ("Player");
		player.transform.position = player_start_pos.position;
	}
	
	// Update is called once per frame
	void Update () {
		if (can_gen && enemy_to_spawn>0 ) {
			// The same index picks both the prefab and the position, so enemy needs at least as
			// many entries as enemy_start_pos.
			int rand_pos = Random.Range (0, enemy_start_pos.Length);
			// It rerolls only once, so the same point can still come up twice in a row.
			if (rand_pos == last_pos) {
				rand_pos = Random.Range (0, enemy_start_pos.Length);
			}
			last_pos = rand_pos;
            Instantiate(enemy[rand_pos], enemy_start_pos[rand_pos].position, Quaternion.identity);
            enemy_to_spawn--;
        }
	}
}
