/*
 * Shows the player's cash and grants more. MoreCash starts giveReward, which waits half a second,
 * adds 200 to CashPref and refreshes the text.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class More : MonoBehaviour
{

	public TextMeshProUGUI tx;
	IEnumerator giveReward(int cash)
	{
		yield return new WaitForSeconds(0.5f);
		PlayerPrefsManager.CashPref += cash;
		tx.text = PlayerPrefsManager.CashPref.ToString();
	}
	public void Start()
    {
		tx.text = PlayerPrefsManager.CashPref.ToString();
    }
    public void MoreCash()
	{
		try
		{
            StartCoroutine(giveReward(200));
		}
		catch { }


	}
	public void back()
    {
		SceneLoader.instance.UnloadScene("ModeSelection");
		SceneLoader.instance.LoadScene("Character_Selector");
	}
}
