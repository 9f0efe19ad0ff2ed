/*
 * Holds an inspector-set array of class_of_trans entries.
 */
using UnityEngine;

public class array_class_of_trans : MonoBehaviour
{
    public class_of_trans[] class_of_trans_array;

    void Start()
    {
    }


    void Update()
    {
    }
}
