/*
 * Shows the loading screen. It speeds up the animator by a random factor, then loads the battle
 * scene after a wait that shrinks as the factor grows. Meanwhile a second coroutine changes the
 * dots on the label every quarter second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class LoadManager : MonoBehaviour
{
    Animator anim;
    public TMP_Text Loading;
    void Start()
    {
        anim = GetComponent<Animator>();
        StartCoroutine(LoadGame());
        StartCoroutine(ModifyText());
    }

    public IEnumerator LoadGame(){
        float animation = Random.Range(1.7f, 2.2f);
        if(MainButtons.LowQuality)animation+=0.5f;
        anim.speed = animation;
        // A speed of 1.7 waits 1.3 s and a speed of 2.2 waits 0.8 s. Low quality adds 0.5 to the
        // speed, which cuts the wait to as little as 0.3 s.
        yield return new WaitForSeconds(3-animation);
        SceneManager.LoadScene("Battle1", LoadSceneMode.Single);
    }

    public IEnumerator ModifyText(){

        yield return new WaitForSeconds(0.25f);
        Loading.SetText("Loading..");
        yield return new WaitForSeconds(0.25f);
        Loading.SetText("Loading...");
        yield return new WaitForSeconds(0.25f);
        Loading.SetText("Loading.");
        yield return new WaitForSeconds(0.25f);
        Loading.SetText("Loading..");
        yield return new WaitForSeconds(0.25f);
        Loading.SetText("Loading...");
        yield return new WaitForSeconds(0.25f);
        Loading.SetText("Loading.");
        yield return new WaitForSeconds(0.25f);
        Loading.SetText("Loading..");
        yield return new WaitForSeconds(0.25f);
        Loading.SetText("Loading...");
        yield return new WaitForSeconds(0.25f);

    }
}
