/*
 * Exe makes the object assigned to m visible when called.
 */
using UnityEngine;
using TMPro;
public class Name : MonoBehaviour
{
    public GameObject m;
    public void Exe(string Fname, string destination)
    {


        m.SetActive(true);

    }


}
