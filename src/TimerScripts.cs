using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Level countdown on "TText". Shows downtimer as mm:ss and opens the time-up screen once when it
/// reaches 0. Control_button reads totaltime and downtimer for the time left.
/// </summary>
public class TimerScripts : MonoBehaviour
{
    public float totaltime = 150;
    public float downtimer;
    Text timerText;
    Control_button cb;
    bool timesup;

    void Start()
    {
        timerText = GetComponent<Text>();
        cb = GameObject.Find("Game").GetComponent<Control_button>();
        downtimer = totaltime;
    }

    void Update()
    {
        if (timesup)
            return;
        // Counts scaled time, so it stands still while Time.timeScale is 0.
        downtimer -= Time.deltaTime;
        if (downtimer <= 0)
        {
            downtimer = 0;
            timesup = true;
            cb.Timesup();
        }
        timerText.text = string.Format("{0:00}:{1:00}", (int)(downtimer / 60), (int)(downtimer % 60));
    }
}
