/*
 * Spawns enemy waves. Each time TimeManager.ActualTime reaches the next multiple of wavetimes, it
 * raises the static wave counter, grows the enemy budget, and clones tofu or broccoli around the
 * player. Clones arrive over up to 16 one-second batches, followed by a final burst. The two
 * template objects are hidden at start, and only their clones are activated. DisplayWave and
 * FlickWaves pulse the label's alpha; once the first wave fires, Update overwrites the label with
 * the wave number every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class EnemyManager : MonoBehaviour
{
    public static int waves = 0;
    public static int wavetimes = 30;
    public GameObject player;
    public GameObject broccoli;
    public GameObject tofu;

    public TMP_Text wavedisplay;

    bool DidTutorialEnd;
    int addtime;

    /// <summary>
    /// EnemyType clears and refills this list on every call, so no entries carry over between
    /// picks.
    /// </summary>
    public List<System.Tuple<float, GameObject>> EnemyChances = new List<System.Tuple<float, GameObject>>();   
    /// <summary>
    /// This is the enemy budget per wave. It starts at 6 to 9, only grows, and is capped at 110 in
    /// SpawnWave.
    /// </summary>
    public int enemies;

    public void Start(){
        addtime = wavetimes;
        broccoli.SetActive(false);
        tofu.SetActive(false);
        wavedisplay.SetText("");
        enemies = Random.Range(6,10);
        StartCoroutine(DisplayWave());
    }

    public IEnumerator DisplayWave(){
        yield return new WaitForSeconds(2f);
        Color displayColor = wavedisplay.faceColor;
        displayColor.a = 0;
        wavedisplay.faceColor = displayColor;
            wavedisplay.SetText("You have " + wavetimes.ToString() + " seconds. Prepare!");
        // Each of the 11 cycles raises alpha to 1 and lowers it back to 0.25 in steps of 0.01.
        // Every step waits 0.008 s, which is at least one frame.
        for(int i = 0; i< 11; i++){

            while(displayColor.a < 1){
                displayColor.a += 0.01f;
                wavedisplay.faceColor = displayColor;
                yield return new WaitForSeconds(0.008f);
            }

            while(displayColor.a > 0.25f){
                displayColor.a -= 0.01f;
                wavedisplay.faceColor = displayColor;
                yield return new WaitForSeconds(0.008f);
            }
        }
        while(displayColor.a > 0){
            displayColor.a -= 0.01f;
            wavedisplay.faceColor = displayColor;
            yield return new WaitForSeconds(0.008f);
        }
        displayColor.a = 0;
        wavedisplay.faceColor = displayColor;
    }

    public IEnumerator FlickWaves(){
        Color displayColor = wavedisplay.faceColor;
        for(int i = 0; i< 6; i++){
            while(displayColor.a < 1){
                displayColor.a += 0.01f;
                wavedisplay.faceColor = displayColor;
                yield return new WaitForSeconds(0.008f);
            }

            while(displayColor.a > 0.25f){
                displayColor.a -= 0.01f;
                wavedisplay.faceColor = displayColor;
                yield return new WaitForSeconds(0.008f);
            }
        }
        while(displayColor.a > 0){
            displayColor.a -= 0.01f;
            wavedisplay.faceColor = displayColor;
            yield return new WaitForSeconds(0.008f);
        }
    }

    public void Update(){
        if(DidTutorialEnd)
            wavedisplay.SetText("Wave " + waves.ToString());
        
        // ActualTime is a whole number of seconds, so this equality stays true for a full second.
        // Raising addtime right away stops the same second from triggering again.
        if(TimeManager.ActualTime == addtime){
            StartCoroutine(FlickWaves());
            DidTutorialEnd = true;
            addtime += wavetimes;
            StartCoroutine(SpawnWave());
        }
    }
    
    IEnumerator SpawnWave(){
        waves++;
        GameObject enemy = null;
        // A roll of 7–10 adds 1 enemy, 4–6 adds 2, 2–3 adds 4, and a roll of 1 adds nothing.
        int rn = Random.Range(1,11);
        if(rn >= 7)enemies++;
        else if(rn >= 4)enemies +=2;
        else if(rn >= 2)enemies += 4;
        enemies = Mathf.Min(110,enemies);
        int possible = enemies;

        // Batches continue while budget remains, up to 16 of them. For example, with enemies at 15
        // each batch draws from Random.Range(0,3), giving 0 to 2, and any 0 is raised to 1.
        for(int times = 15; times >= 0 && possible > 0; times--){
            int HowMany = Random.Range(enemies/15-1,enemies/15+2);
            if(HowMany <= 0)HowMany = 1;
            for(int i = 1;i<=HowMany;i++){
                enemy = Instantiate(EnemyType(), EnemyPos(), player.transform.rotation);
                enemy.SetActive(true);
            }
            enemy.SetActive(true);
            possible -= HowMany;
            yield return new WaitForSeconds(1.0f);
        }
        yield return new WaitForSeconds(2f);
        int final = Random.Range(3,5);
        if(DayNightCycleManager.IsDay==false)final*=2;
        // The loop starts at 1, so it spawns one fewer than min(60, possible+waves+final). Because
        // possible can go negative after the batches overshoot, it shrinks this burst. The loop
        // pauses 0.05 s before every fifth spawn.
        for(int i = 1; i < Mathf.Min(60,possible+waves+final); i++){
            if(i%5==0)
            yield return new WaitForSeconds(0.05f);
            enemy = Instantiate(EnemyType(), EnemyPos(), player.transform.rotation);
            enemy.SetActive(true);
        }
    }

    private Vector3 EnemyPos(){
        Vector3 random = new Vector3(player.transform.position.x, player.transform.position.y, 0);
        // The position starts at the player, so the loop always runs at least once. It keeps
        // drawing offsets inside a 50×40 box until one lies at least 20 units from the player.
        while (Vector3.Distance(player.transform.position, random) < 20f)
        {
            float x = Random.Range(-25.0f,25.0f);
            float y = Random.Range(-20.0f,20.0f);
 
            random.x = x + player.transform.position.x;
            random.y = y + player.transform.position.y;
        }
        return random;
    }

    private GameObject EnemyType(){
        // At wave 10 the tofu weight is 80 and the broccoli weight is 20. Sorting in ascending
        // order puts broccoli first, so a roll of 1–20 picks broccoli and 21–100 picks tofu.
        float tofuChance = 100 - waves*2;
        float broccoliChance = 2*waves;
        if(EnemyChances.Count>0)EnemyChances.Clear();
        EnemyChances.Add(System.Tuple.Create(tofuChance, tofu));
        EnemyChances.Add(System.Tuple.Create(broccoliChance, broccoli));
        EnemyChances.Sort((first, second) => first.Item1.CompareTo(second.Item1));
        float random = Random.Range(1,101);

        float counter = 0;
        for(int c = 0; c < EnemyChances.Count; c++){
            counter += EnemyChances[c].Item1;
            if(random <= counter){
                return EnemyChances[c].Item2;
            }
        }
        Debug.Log(random+10+counter);
        return null;
    }
}
