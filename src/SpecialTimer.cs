/*
 * Counts down once a second from 30 in a coroutine, writes the value to a UI text every frame, and
 * stops the count once it reaches 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

public class SpecialTimer : NetworkBehaviour
{
    public int timeLeft;
    public Text countdown;

    public void StartTimer()
    {
        timeLeft = 30;
        // The coroutine is started by its string name so that Update can stop it with the same
        // string.
        StartCoroutine("LoseTime");
        Time.timeScale = 1;
    }

    // Update is called once per frame
    public void Update()
    { 
        countdown.text = ("" + timeLeft);
        if (timeLeft == 1)
        {
            StopCoroutine("LoseTime");
        }
    }

    public IEnumerator LoseTime()
    {
        while (true)
        {
            yield return new WaitForSeconds(1);
            timeLeft--;
        }
    }
}
