/*
 * Plays a landing effect for a character dropped in at a fixed start point. Awake, OnEnable and
 * Start each cache the collider, child animator and audio source, then move the object to
 * intail_pos, so each reactivation restarts the drop. FixedUpdate checks ground contact. Whenever
 * the character is grounded while the animator's land flag is still false, it sets the flag,
 * spawns dust and plays the landing clip.
 */
using UnityEngine;

public class character_selection_player_anim : MonoBehaviour
{
    CapsuleCollider capsule;
    Animator animator;
    public bool isGrounded;
    public GameObject DustEffectLand;
    public AudioClip land_sound;
    public LayerMask CollisionLayer;

    AudioSource AS;

    public weapon_selection weapon_selection_script;

    public GameObject intail_pos;

    void OnEnable()
    {
        if (!capsule)
        {
            capsule = GetComponent<CapsuleCollider>();
        }

        if (!animator)
        {
            animator = GetComponentInChildren<Animator>();
        }

        AS = GetComponent<AudioSource>();

        transform.position = intail_pos.transform.position;
    }

    void Awake()
    {
        if (!capsule)
        {
            capsule = GetComponent<CapsuleCollider>();
        }

        if (!animator)
        {
            animator = GetComponentInChildren<Animator>();
        }

        AS = GetComponent<AudioSource>();

        transform.position = intail_pos.transform.position;
    }

    void Start()
    {
        if (!capsule)
        {
            capsule = GetComponent<CapsuleCollider>();
        }

        if (!animator)
        {
            animator = GetComponentInChildren<Animator>();
        }

        AS = GetComponent<AudioSource>();

        transform.position = intail_pos.transform.position;
    }

    void FixedUpdate()
    {
        bool land = IsGrounded();
        // The animator's land bool is the guard: once set, this branch does not run again while it
        // stays true.
        if (land && !animator.GetBool("land"))
        {
            animator.SetBool("land", true);
            // Dust spawns 0.13 units above the pivot.
            Instantiate(DustEffectLand, transform.position + Vector3.up * 0.13f, Quaternion.identity);

            AS.PlayOneShot(land_sound);
        }
    }

    public bool IsGrounded()
    {
        // The test capsule runs from the collider center to a point radius − 0.1 above the pivot,
        // so a radius of 0.3 puts that point 0.2 up. Any overlap with CollisionLayer counts as
        // grounded.
        Vector3 end_pos = transform.position + Vector3.up * (capsule.radius - 0.1f);

        if (Physics.CheckCapsule(transform.position + capsule.center, end_pos, capsule.radius, CollisionLayer))
        {
            isGrounded = true;

        }
        else
        {
            isGrounded = false;
        }

        return isGrounded;
    }

}
