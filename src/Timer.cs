/*
 * Counts timeLeft down once per second and shows it each frame; at zero it stops the count, shows
 * "Times Up!", swaps canvasstopwin for canvas1 and sets the static isgameOver flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
    public Text countdownText;
    public int timeLeft = 5;
    public GameObject canvas1;
    public GameObject canvasstopwin;
    public static bool isgameOver;

    void Start()
    {

        // Started by name, so Update can stop this same coroutine with the matching string.
        StartCoroutine("LoseTime");
        canvas1.SetActive(false);
        
        isgameOver = false;
    }

    // Update is called once per frame
    void Update()
    {
        countdownText.text = ("" + timeLeft);
        if (timeLeft <= 0)
        {
            StopCoroutine("LoseTime");
            countdownText.text = ("Times Up!");
            canvasstopwin.SetActive(false);
            canvas1.SetActive(true);

            isgameOver = true;

        }
    }

    IEnumerator LoseTime()
    {
        while (true) { 
        yield return new WaitForSeconds(1);
        // With the default of 5, timeLeft reaches 0 about five seconds after Start, and Update
        // then ends the game.
        timeLeft--;
        }
    }
}
