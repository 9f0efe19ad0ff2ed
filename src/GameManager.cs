using UnityEngine;
using System.Collections;

/// <summary>
/// Ends the level once waves are done and no "Enemy"-tagged objects remain, and reports win or loss
/// upwards.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static bool waves_completed, is_game_ended;
    bool is_game_status;

    public int total_enemies = -1;

    /// <summary>
    /// Start and Awake both reset the static flags, because static fields keep their values across
    /// scene loads.
    /// </summary>
    void Start()
    {
        is_game_ended = false;
        total_enemies = -1;
        waves_completed = false;
    }


    void Awake()
    {
        is_game_ended = false;
        total_enemies = -1;
        waves_completed = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (waves_completed)
        {
            GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");

            // Clearing waves_completed below keeps this win sequence from starting again on every
            // later frame.
            if (enemies.Length <= 0)
            {
                gameObject.SendMessageUpwards("make_controls_false");
                GameObject.FindGameObjectWithTag("Player").SendMessage("game_end");
                StartCoroutine(wait_for_animation());
                waves_completed = false;
            }
        }
    }

    public void game_win_called()
    {
        is_game_status = true;
        call_game_end();
    }

    public void game_lost_called()
    {
        is_game_status = false;
        call_game_end();
    }

    public void call_game_end()
    {
        is_game_ended = true;
        gameObject.SendMessageUpwards("game_ended", is_game_status); // A function that only sends a message upwards in the GameObject hierarchy. This will call the function on every script on the GameObject, just like SendMessage.
    }

    /// <summary>
    /// The 3 second wait lets the end animation play before the win is reported.
    /// </summary>
    IEnumerator wait_for_animation()
    {
        yield return new WaitForSeconds(3f);
        game_win_called();
    }

    public static bool make_weapon_selection = false;
}
