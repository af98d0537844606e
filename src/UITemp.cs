/*
 * Logs each enable and disable of its GameObject to the console.
 */
using UnityEngine;

public class UITemp : MonoBehaviour
{
    void OnEnable()
    {
        Debug.Log("OnEnable");
    }

    void OnDisable()
    {
        Debug.Log("OnDisable");
    }
}
