/*
 * Runs a parking zone: while an object tagged Player stays in this trigger, a shared slider fills
 * by 0.04 every 0.1 seconds, and once it leaves the slider drains at the same rate. Filling to 1
 * calls PlayPlayerTriggerEvent on the DepartureTrigger of this same GameObject and hides the
 * slider. Start takes the slider from GameManager.instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelComplete : MonoBehaviour
{

    public Slider Parking_slider;
    // Start is called before the first frame update
    public void Start()
    {
        Parking_slider = GameManager.instance.ParkingSlider;
    }



    void OnTriggerEnter(Collider other)
	{
		
		if (other.gameObject.CompareTag("Player") )
		{
            
            Parking_slider.gameObject.SetActive(true);
            // Both coroutines are started by name, which is what lets StopCoroutine with a string
            // halt the draining one before filling resumes.
            StopCoroutine("decreasing");
            StartCoroutine("increasing");

        }
            

        

    }
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Player") )
        {
            StopCoroutine("increasing");
            StartCoroutine("decreasing");
        }
    }
    /// <summary>
    /// Starting from 0, 25 ticks of 0.04 reach 1, so a full fill takes about 2.5 seconds inside the
    /// zone.
    /// </summary>
    IEnumerator increasing()
    {
        bool WinningSound = false;
        while (Parking_slider.value < 1)
        {
			yield return new WaitForSeconds(0.1f);
			Parking_slider.value += 0.04f;
            Parking_slider.gameObject.SetActive(true);
            // The slider clamps its value to its range, so the value lands exactly on 1 and the
            // loop ends after this tick.
            if(Parking_slider.value == 1 && !WinningSound)
            {
                GetComponent<DepartureTrigger>().PlayPlayerTriggerEvent();   
                print("speaker");

                Parking_slider.gameObject.SetActive(false);
                WinningSound = true;
            }
        }
        
    }
    IEnumerator decreasing()
    {
        while (Parking_slider.value >= 0)
        {
			yield return new WaitForSeconds(0.1f);
			Parking_slider.value -= 0.04f;
            if (Parking_slider.value == 0)
            {
                Parking_slider.gameObject.SetActive(false);
            }
        }
        
    }

}
