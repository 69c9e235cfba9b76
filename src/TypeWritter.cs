/*
 * texttobe types "wants to go" between a name and a destination, one character per delay, on this
 * object's TextMeshProUGUI.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class TypeWritter : MonoBehaviour
{
    public string FullText;
    public string currentText;
    public GameObject panal;
    public float delay = 0.1f;


    public IEnumerator texttobe(string firstname, string Destination)
    {

        FullText = "wants to go";

        // i runs up to Length inclusive, so 11 characters take 12 steps, about 1.2 seconds at 0.1.
        for (int i = 0; i <= FullText.Length; i++)
        {
            currentText = FullText.Substring(0, i);
            this.GetComponent<TextMeshProUGUI>().text = firstname + currentText + Destination;
            yield return new WaitForSeconds(delay);
        }

    }




}
