/*
 * Moves the sun object and fades two 2D lights between day and night. Both are timed by the wave
 * length in EnemyManager.wavetimes. Update starts a fade when the wave counter reaches 9, then 19,
 * 29 and so on, and the fade flips the shared IsDay flag that EnemyManager reads for its night
 * bonus. MoveSun runs only when low quality is off, and it restarts itself after each arc.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering.Universal;

public class DayNightCycleManager : MonoBehaviour
{
    public static bool IsDay = true;
    public Light2D Sun;
    public Light2D map;
    public GameObject sun;
    public GameObject player;

    /// <summary>
    /// This holds the next wave number that triggers a flip. It is raised by 10 before the
    /// coroutine starts, so the same wave cannot trigger again on later frames.
    /// </summary>
    int wavechange = 9;
    void Update()
    {
        if(EnemyManager.waves == wavechange){
            wavechange+=10;
            StartCoroutine(ChangeTime());

        }
        
    }

    void Start()
    {
        if(!MainButtons.LowQuality)
        StartCoroutine(MoveSun());
    }

    IEnumerator MoveSun(){
        // With wavetimes 30, each half of the arc takes 25000/30 = 833 integer steps. Each step
        // moves x by -0.03 and y by ±0.015 and waits 900/5000 = 0.18 s, so one half lasts about
        // 150 s.
        for(int i = 0; i < 25000/EnemyManager.wavetimes;i++){
            Vector3 newPosition = sun.transform.position;
            newPosition.x -= 0.001f*EnemyManager.wavetimes;
            newPosition.y += 0.0005f*EnemyManager.wavetimes;
            sun.transform.position = newPosition;
            yield return new WaitForSeconds(EnemyManager.wavetimes*EnemyManager.wavetimes/5000f);
        }
        for(int i = 0; i < 25000/EnemyManager.wavetimes;i++){
            Vector3 newPosition = sun.transform.position;
            newPosition.x -= 0.001f*EnemyManager.wavetimes;
            newPosition.y -= 0.0005f*EnemyManager.wavetimes;
            sun.transform.position = newPosition;
            yield return new WaitForSeconds(EnemyManager.wavetimes*EnemyManager.wavetimes/5000f);
        }
        yield return new WaitForSeconds(5*EnemyManager.wavetimes);
        Vector3 newPosition2 = player.transform.position;
            newPosition2.x += 25;
            newPosition2.y += 0;
            // The sun is placed 25 units to the right of where the player is now, not back at its
            // earlier position.
            sun.transform.position = newPosition2;
        yield return new WaitForSeconds(5*EnemyManager.wavetimes);
            // Starting a new copy of this coroutine makes the sun cycle repeat for as long as the
            // object lives.
            StartCoroutine(MoveSun());
    }

    public IEnumerator ChangeTime(){
        // IsDay is flipped before the fade begins, so enemy spawning sees the new phase at once.
        if(IsDay){
            IsDay = false;
            // With wavetimes 30 there are 1666 steps of 0.0003 each, about 0.5 in total, with
            // waits of 0.018 s. After the loop, the end values are set exactly to absorb rounding.
            for(int i = 0; i < 50000/EnemyManager.wavetimes;i++){
                Sun.intensity -= 0.00001f*EnemyManager.wavetimes;
                map.intensity -= 0.00001f*EnemyManager.wavetimes;
                yield return new WaitForSeconds(EnemyManager.wavetimes*EnemyManager.wavetimes/50000f);
            }Sun.intensity = 0f;
            map.intensity = 0.1f;
        } else if(!IsDay){
            IsDay = true;
            for(int i = 0; i < 50000/EnemyManager.wavetimes;i++){
                Sun.intensity += 0.00001f*EnemyManager.wavetimes;
                map.intensity += 0.00001f*EnemyManager.wavetimes;
                yield return new WaitForSeconds(EnemyManager.wavetimes*EnemyManager.wavetimes/50000f);
            }Sun.intensity = 0.5f;
            map.intensity = 0.6f;
        }
    }
}
