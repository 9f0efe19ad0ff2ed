/*
 * Flies an air-strike object in a straight pass over the player and sets off enemy deaths along
 * the way. Start places it 50 units behind the player, aims it at the player, requests a sound and
 * arms movement after 1.5 seconds. The object is destroyed after 8 seconds whether or not a player
 * was found. Once armed, Update moves it toward a point 150 units past the player and starts, once
 * only, a coroutine that messages each tagged enemy soldier in turn.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class air_strike_movement : MonoBehaviour
{
    Transform player_trans;

    Vector3 start_pos, final_pos;
    bool can_move, call_destruction;

    void Start()
    {
        if (GameObject.FindGameObjectWithTag("Player"))
        {
            player_trans = GameObject.FindGameObjectWithTag("Player").transform;

            // InverseTransformDirection maps world forward into this object's local space, so the
            // axis of the pass depends on the spawn rotation.
            start_pos = player_trans.position - transform.InverseTransformDirection(Vector3.forward) * 50;
            final_pos = player_trans.position + transform.InverseTransformDirection(Vector3.forward) * 150;

            transform.position = start_pos;
            transform.LookAt(player_trans.position);

            if (GameObject.FindGameObjectWithTag("interactive_sound") != null)
            {
                GameObject.FindGameObjectWithTag("interactive_sound").SendMessage("play_request_air_support");
            }

            Invoke("make_runable", 1.5f);

            Destroy(this.gameObject, 8);
        }
        else
        {
            Debug.Log("Player not found");
            Destroy(this.gameObject, 8);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Stays still until make_runable runs through the Invoke in Start.
        if (!can_move) { return; }

        if (player_trans != null)
        {
            // At 120 units per second the 200-unit path from start_pos to final_pos takes about
            // 1.7 seconds.
            transform.position = Vector3.MoveTowards(transform.position, final_pos, 120f * Time.deltaTime);

            if (!call_destruction)
            {
                // The flag is set before the coroutine starts, so later frames do not start it
                // again.
                call_destruction = true;
                StartCoroutine(destroy_all_enemies());
            }
        }
    }

    public void make_runable()
    {
        can_move = true;
    }

    public IEnumerator destroy_all_enemies()
    {
        GameObject[] enemy_soldiers = GameObject.FindGameObjectsWithTag("enemy_soldier");

        if (enemy_soldiers.Length > 0)
        {
            foreach (GameObject enemy_obj in enemy_soldiers)
            {
                if (enemy_obj != null)
                {
                    // Soldiers without a die_with_air_strike handler are skipped without an error.
                    enemy_obj.SendMessage("die_with_air_strike", SendMessageOptions.DontRequireReceiver);
                }

                // Spaces the messages 0.1 seconds apart, so entries found at the start may be
                // destroyed before their turn, hence the null check.
                yield return new WaitForSeconds(0.1f);
            }
        }

        GameObject[] enemy_infantry = GameObject.FindGameObjectsWithTag("Enemy");

        if (enemy_infantry.Length > 0)
        {
            foreach (GameObject enemy_obj in enemy_infantry)
            {
            }
        }
    }
}
