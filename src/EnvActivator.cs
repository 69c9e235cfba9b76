/*
 * Activates the assigned environment object as soon as this component awakes.
 */
using UnityEngine;

public class EnvActivator : MonoBehaviour
{
    public GameObject Env;

    void Awake()
    {
        Env.gameObject.SetActive(true);
        
    }
}
