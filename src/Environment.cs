/*
 * Keeps this object alive across scene loads whenever it becomes enabled.
 */
using UnityEngine;

public class Environment : MonoBehaviour
{
    private void OnEnable()
    {
        DontDestroyOnLoad(gameObject);
    }


}
