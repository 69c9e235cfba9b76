/*
 * Trigger component whose public method fires the player event, opens its panel, starts the
 * GameManager typewriter dialogue with its three strings and hides the on-screen controls.
 */
using UnityEngine;
using UnityEngine.Events;

public class DepartureTrigger : MonoBehaviour
{
    public UnityEvent PlayerTriggerEvent;
    public UnityEvent CivilianTriggerEvent;
    public string Fname, des;
    public GameObject panal;
    public string currentText;

    public void PlayPlayerTriggerEvent()
    {
        PlayerTriggerEvent.Invoke();
        panal.SetActive(true);
        GameManager.instance.dialouge(Fname, des,currentText);
        GameManager.instance.Controls.GetComponent<CanvasGroup>().alpha = 0;
    }
    public void OnTriggerEnter(Collider coll)
    {
    }
}
