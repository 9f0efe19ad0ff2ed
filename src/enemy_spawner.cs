/*
 * Runs the enemy waves for the current level. Start reads the level from game_data, hands any
 * initial enemies to the level's array_start_pos, and tells GameManager the total count. Update
 * then waits until no object tagged Enemy is left, spawns one wave one enemy per frame at random
 * spawn points, and counts it. Once current_wave reaches max_waves, it sets the static
 * GameManager.waves_completed flag.
 */
using UnityEngine;

public class enemy_spawner : MonoBehaviour {
    /// <summary>
    /// Indexed by level number. An empty array means no initial enemies.
    /// </summary>
    public int[] intial_enmies;
	public GameObject [] enemy_soldier_prefab;
	public int [] number_of_waves; // array containg all the waves for all levels
	public GameObject effect;
	Transform[] pos_to_spawn;
	int counter;
	bool can_gen_enemies;
	int number_to_generate;
	bool waves_completed;
	int current_wave;
	int max_waves;
	int level_no;

    GameManager game_manager_script;
    array_start_pos start_positions_script;

    void Start() {
		waves_completed = false;
		can_gen_enemies = false;
		current_wave = 0 ; // how many times it has generated no of enemies
        level_no = game_data.Instance.level_no;

        pos_to_spawn = GameObject.FindGameObjectWithTag("level").GetComponent<array_start_pos>().enemy_start_pos;
		// Also the per-wave count. For example, with intial_enmies 3 and number_of_waves 4 there
		// are four waves of four, so the total is 3 + 16 = 19.
		max_waves = number_of_waves [level_no];


        game_manager_script = GameObject.FindGameObjectWithTag("Ingamegui").GetComponent<GameManager>();
        start_positions_script = GameObject.FindGameObjectWithTag("level").GetComponent<array_start_pos>();
        if (intial_enmies.Length > 0  && intial_enmies [level_no] > 0) {
            start_positions_script.can_gen = true;
            start_positions_script.enemy_to_spawn = intial_enmies[level_no];
        }

        // Each of the max_waves waves spawns number_of_waves [level_no] enemies, that is max_waves.
        game_manager_script.total_enemies = (intial_enmies.Length > 0 ? intial_enmies [level_no] : 0) + max_waves * max_waves;
	}

    void Update()
    {
        // After the last wave, every later frame returns here. The local flag keeps the static
        // flag from being set again.
        if (current_wave >= max_waves) // Max waves
        {
            if (!waves_completed)
            {
                GameManager.waves_completed = true;
            }
            waves_completed = true;
            return;
        }

        if (!can_gen_enemies) {
			// The counter is never reset, so the empty-field check starts on the fifth frame and
			// then runs on every frame while waiting.
			counter++;
			if (counter >= 5) {
				GameObject [] go = GameObject.FindGameObjectsWithTag ("Enemy");
				if (go.Length <= 0) {
					number_to_generate = number_of_waves [level_no];
					can_gen_enemies = true;
				}
			}
		}
        else if (number_to_generate > 0)
        {
            int rand_pos = Random.Range(0, pos_to_spawn.Length);

            Instantiate(effect, pos_to_spawn[rand_pos].position, Quaternion.identity);
            // The prefab is chosen by the spawn point's index, so enemy_soldier_prefab must be at
            // least as long as pos_to_spawn.
            Instantiate(enemy_soldier_prefab[rand_pos], pos_to_spawn[rand_pos].position, Quaternion.identity);
            number_to_generate--;
        }
        else
        {
            can_gen_enemies = false;
            current_wave++;
            if (current_wave >= max_waves)
            {
                GameManager.waves_completed = true;
            }
        }
	}

}
