/*
 * Deactivates its own GameObject disable_after seconds after each enable, 1.5 by default.
 */
using UnityEngine;

public class diable_after : MonoBehaviour
{
    public float disable_after = 1.5f;
    void OnEnable()
    {
        Invoke("disable", disable_after);
    }

    public void disable()
    {
        gameObject.SetActive(false);
    
    }
}
