/*
 * Counts play time in seconds. The time value adds up scaled frame deltas, so paused time is
 * excluded, until player health reaches zero. ActualTime is the truncated value and drives both
 * the display and wave timing.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TimeManager : MonoBehaviour
{
    public static int ActualTime;
    public TMP_Text TimeDisplay;
    public static float time = 0.5f;
    bool IsAlive = true;
    public void Start()
    {
        StartTimer();
    }

    public void Update()
    {
        DisplayTime();
        if(IsAlive) StartTimer();

        if(Movement.health<=0){
        IsAlive = false;
        }

    }

    public void DisplayTime(){
        ActualTime = (int)time;
        TimeDisplay.SetText(ActualTime.ToString());
    }

    public void StartTimer(){
        time += Time.deltaTime;
    }
}
