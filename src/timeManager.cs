/*
 * While pause is false, adds elapsed time to LevelTime each frame, writes it to the timer label as
 * mm:ss, and sets the star rating from the band of thresholds that LevelTime falls in. Stars drop
 * only while the gamecntroler on "gamecontroller" has timeoverchk true. Past ThirdStarTime,
 * timeoverfun clears that controller's flags, and 0.1 s later it shows timeoverdialog and sets the
 * time scale to 0. Start sets pause to true, so counting begins only after something else sets
 * pause to false.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class timeManager : MonoBehaviour
{
    public Text timer;
    /// <summary>
    /// The star bands assume firstStarTime &lt; SecondStarTime &lt; ThirdStarTime.
    /// </summary>
    public float settime, ThirdStarTime, SecondStarTime, firstStarTime, fourthStarTimef;
    public int star = 3;
    public float LevelTime = 100;
    public bool pause = true;

    public timeManager(float levelT)
    {
        LevelTime = levelT;
    }
    void init(float levelT)
    {
        LevelTime = levelT;
    }
    void Start()
    {
        pause = true;

    }

    void Update()
    {
        if (!pause )
        {
            // The rating is reset every frame, so it reflects only the current LevelTime. For
            // example, with thresholds 30, 60 and 90, a LevelTime of 45 with timeoverchk true
            // gives 2.
            star = 3;
            // The comparisons are strict, so a LevelTime exactly equal to a threshold falls in no
            // band and keeps 3 stars.
            if (LevelTime > firstStarTime && LevelTime < SecondStarTime)
            {

                if (GameObject.Find("gamecontroller").GetComponent<gamecntroler>().timeoverchk )
                    star = 2;
            }

            if (LevelTime > SecondStarTime && LevelTime < ThirdStarTime)
            {

                if (GameObject.Find("gamecontroller").GetComponent<gamecntroler>().timeoverchk)
                    star = 1;
            }
            if (LevelTime > ThirdStarTime)
            {
                // timeoverfun sets timeoverchk to false, so this branch runs only once per
                // time-out.
                if (GameObject.Find("gamecontroller").GetComponent<gamecntroler>().timeoverchk)
                {
                    star = 0;
                    timeoverfun();
                }
            }

            // The time is added after the star check, so the rating uses the previous frame's
            // time. Time.deltaTime is scaled, so counting stops once the time scale is 0.
            LevelTime += Time.deltaTime;
            // For example, 125.7 s gives 2 minutes and 5 seconds, shown as "02:05"; values from
            // 100 minutes up show three digits.
            float minutes = Mathf.FloorToInt(LevelTime / 60);
            float seconds = Mathf.FloorToInt(LevelTime % 60);
            timer.text = string.Format("{0:00}:{1:00}", minutes, seconds);
        }
       
    }

    void timeoverfun()
    {
        GameObject.Find("gamecontroller").GetComponent<gamecntroler>().ScaleChangetoZero();
        AudioListener.pause = true;
        GameObject.Find("gamecontroller").GetComponent<gamecntroler>().levelcompltchk = false;
        GameObject.Find("gamecontroller").GetComponent<gamecntroler>().timeoverchk = false;
        GameObject.Find("gamecontroller").GetComponent<gamecntroler>().gameoverchk = false;
        GameObject.Find("gamecontroller").GetComponent<gamecntroler>().pausechk = false;
        StartCoroutine("timeoverdely", 0.1f);

    }
    private IEnumerator timeoverdely(float duration)
    {
        // Waits 0.1 s in scaled time, then calls ScaleChangetoZero again, shows the dialog, and
        // freezes time.
        yield return new WaitForSeconds(duration);
        GameObject.Find("gamecontroller").GetComponent<gamecntroler>().ScaleChangetoZero();
        GameObject.Find("gamecontroller").GetComponent<gamecntroler>().timeoverdialog.SetActive(true);
        Time.timeScale = 0f;
    }
}
