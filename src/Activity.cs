/*
 * Each time the object is enabled, it waits OnInitDelayTimer seconds and then raises OnInit.
 * Completing the activity, either at once or after a delay, adds Cash to the saved cash and raises
 * OnComplete. Failing it raises OnFailed only.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class Activity : MonoBehaviour
{
    public int Cash = 100;
    public float OnInitDelayTimer;
    public float OnCompleteDelayTimer;
    public UnityEvent OnInit;
    public UnityEvent OnComplete;
    public UnityEvent OnFailed;

    private void Awake()
    {
        // The object starts hidden, so nothing begins until other code activates it.
        gameObject.SetActive(false);
    }

    private void OnEnable()
    {
        Init();
        // Every enable starts a new delayed init, so re-activating the object raises OnInit again.
        OnActivityInit();
    }

    private void Init()
    {
    }

    public void OnActivityInit()
    {
        StartCoroutine(OnActivityInitIEnumerator(OnInitDelayTimer));

    }

    IEnumerator OnActivityInitIEnumerator( float timer)
    {
        yield return new WaitForSeconds(timer);
        if(OnInit != null)
        {
            OnInit.Invoke();
        }

    }

    public void ActivityComplete(float delay)
    {
        // Unity stops coroutines when the object is deactivated, so if it is hidden before the
        // delay ends, no cash is added.
        StartCoroutine(OnCompleteIEnumerator(delay));
    }

    IEnumerator OnCompleteIEnumerator(float delay)
    {
        yield return new WaitForSeconds(delay);
        ActivityComplete();
    }

    

    /// <summary>
    /// The activity's Cash is added to the saved cash, again on every call.
    /// </summary>
    public void ActivityComplete()
    {
        PlayerPrefsManager.CashPref += Cash;
        if (OnComplete != null)
        {
            OnComplete.Invoke();
        }
    }

    public void ActivityFailed()
    {
        if(OnFailed != null)
        {
            OnFailed.Invoke();
        }
    }

    IEnumerator gameover()
    {
        yield return new WaitForSeconds(3f);
    }
}
