/*
 * Walks the character toward target and, on arrival, steps the weapon_selection carousel forward
 * or back. The direction depends on which run method started the walk. run_away_next and
 * run_away_previous record that direction, turn on the run animation and set is_running. Update
 * then moves at speed units per second and checks the distance every fifth frame.
 */
using UnityEngine;

public class character_selection_player_movement : MonoBehaviour
{
    public weapon_selection weapon_selection_script;



    public GameObject target,target_intial;
    bool is_running;
    int counter;
    bool next_or_pre;

    public float speed = 5f;

    void OnEnable()
    {
        is_running = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (is_running)
        {
            float step = speed * Time.deltaTime;

            transform.position = Vector3.MoveTowards(transform.position, target.transform.position, step);
            transform.LookAt(target.transform);
            // Rotation is reset right after LookAt, so the facing from LookAt never persists.
            transform.rotation = Quaternion.identity;

            counter++;
            if (counter >= 5)
            {
                counter = 0;
                float dist_between = Vector3.Distance(transform.position, target.transform.position);
                // The arrival threshold is 0.2 units, and with checks every five frames the object
                // can sit at the target for up to four frames first.
                if (dist_between <= 0.2f)
                {
                    is_running = false;

                    if (next_or_pre)
                    {
                        weapon_selection_script.next_weapon_btn_click();
                    }
                    else
                    {
                        weapon_selection_script.prev_weapon_btn_click();
                    }
                }
            }
        }
    }

    public void run_away_next()
    {
        transform.rotation = Quaternion.identity;
        next_or_pre = true;
        GetComponentInChildren<Animator>().SetBool("run", true);
        is_running = true;
    }

    public void run_away_previous()
    {
        transform.rotation = Quaternion.identity;
        next_or_pre = false;

        GetComponentInChildren<Animator>().SetBool("run", true);
        is_running = true;
    }
}
