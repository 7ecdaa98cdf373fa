/*
 * Runs the in-battle menu. It hides the stats and pause panels at start, and every frame it
 * rewrites the survival summary from the TimeManager and EnemyManager statics. PauseGame switches
 * between paused and running by setting Time.timeScale to 0 or 1, and it plays a clip through
 * SoundFXManager on each switch.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;


public class Button : MonoBehaviour
{
    public GameObject FullStats;
    public GameObject PauseAura;
    public GameObject BackroundBlack;
    public TMP_Text survived;
    public AudioClip Select;
    public AudioClip Unpause;
    bool IsPaused;

    public void Start(){
      FullStats.SetActive(false);
      PauseAura.SetActive(false);
    }

    public void Update(){
      // The wave counter goes up when each wave starts, so waves-1 is the number of waves already
      // finished. A value of 2 means exactly one wave was survived, which is why that case uses
      // the singular "wave".
      if (EnemyManager.waves == 2)
      survived.SetText("You survived for " + TimeManager.ActualTime.ToString() + " seconds and " + Mathf.Max(0,EnemyManager.waves-1).ToString() + " wave");
      else
      survived.SetText("You survived for " + TimeManager.ActualTime.ToString() + " seconds and " + Mathf.Max(0,EnemyManager.waves-1).ToString() + " waves");
    }

    public void ToggleInfo(){
      if(!FullStats.activeSelf)
      FullStats.SetActive(true);
      else FullStats.SetActive(false);
    }
    
    public void CloseGame(){
      // Time.timeScale is static and carries over across scene loads. Without this reset, quitting
      // while paused would leave the main screen frozen.
      Time.timeScale = 1f;
      SceneManager.LoadScene("Main Screen");
    }

    public void PauseGame(){
      if(!IsPaused){
        SoundFXManager.instance.PlaySoundFXClip(Select, this.transform, 0.5f);
        Time.timeScale = 0f;
        IsPaused = true;
        PauseAura.SetActive(true);
        BackroundBlack.SetActive(true);
      }else{
        SoundFXManager.instance.PlaySoundFXClip(Unpause, this.transform, 0.5f);
        Time.timeScale = 1f;
        IsPaused = false;
        PauseAura.SetActive(false);
        BackroundBlack.SetActive(false);
      }
    }
}
