/*
 * Handles the title and settings screens and stores run settings in statics that persist across
 * scenes. Difficulty, quality and wave length each cycle on every button press. StartGame resets
 * the player, attack, upgrade, timer and wave statics, with some starting values derived from
 * difficulty, and then loads the loading scene. After a run, the summary is rebuilt from the last
 * run's time and wave values.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class MainButtons : MonoBehaviour
{
    /// <summary>
    /// Counts the games started this session. Once it is above zero, the screen shows the previous
    /// run's summary and the "Start New Game" label.
    /// </summary>
    public static int plays = 0;


    public GameObject UpdateInfo1;
    public TMP_Text gamestart;
    public TMP_Text diff;
    public TMP_Text quality;
    public TMP_Text speedtxt;

    public TMP_Text survived;


    void Start(){
        
        Cursor.visible = true;

        if(plays>0){
            if(EnemyManager.waves == 2)
            survived.SetText("You survived for " + TimeManager.ActualTime.ToString() + " seconds and " + Mathf.Max(0,EnemyManager.waves-1).ToString() + " wave");
            else
            survived.SetText("You survived for " + TimeManager.ActualTime.ToString() + " seconds and " + Mathf.Max(0,EnemyManager.waves-1).ToString() + " waves");
        }
        


        // Three SwitchDif calls go through the full cycle 2→3→1→2, so difficulty ends where it
        // began but its label gets set. The two SwitchQuality calls do the same for quality.
        SwitchDif();
        SwitchDif();
        SwitchDif();
        SwitchQuality();
        SwitchQuality();

        if(plays>0){
            gamestart.SetText("Start New Game");
            gamestart.fontSize = 15f;
        }

    }

    public static bool LowQuality = false;

    
    public void StartGame(){
        plays++;
        Movement.speed = 10f;
        // A higher difficulty value means an easier game. Easy (3) gives 120 health and 1.1 regen,
        // Normal gives 100 and 1.0, and Hard (1) gives 80 and 0.9.
        Movement.health = 60f + difficulty*20;
        Movement.maxhealth = 60f + difficulty*20;
        Movement.critmultiplier = 2f;
        Movement.critchance = 1f;
        Movement.regen = 0.8f + difficulty/10f;
        Movement.defence = 0f;
        Movement.xprange = 1.5f;
        XpAI.xpspeed = 10f;

        Upgrading.MakeArrayZero();

        AttackController.DaggerDirection = 0f;
        AttackController.DaggerLevel = 0;
        AttackController.DaggerDamage = 3;
        AttackController.DaggerAmount = 3;
        AttackController.DaggerCooldown = 2.5f;
        AttackController.DaggerSpeed = 16f;
        AttackController.OrbitDamage = 10;
        AttackController.OrbitSpeed = 4.5f;
        AttackController.OrbitDistance = 1.8f;
        AttackController.ShotLevel = 0;
        AttackController.ShotDamage = 28;
        AttackController.ShotAmount = 1f;
        AttackController.ShotCooldown = 8f;
        AttackController.ShotSpeed = 22f;
        AttackController.RainLevel = 0;
        AttackController.RainDamage = 0.5f;
        AttackController.RainSpeed = 15f;
        AttackController.RainPower = 4f;
        Movement.DashCooldown = 3f;
        Movement.DashSpeed = 2f;
        Movement.DashDuration = 0.2f;
        AttackController.PulseLevel = 0;
        AttackController.FirePulseDamage = 1.5f;
        AttackController.FirePulsePower = 0.2f;
        Upgrading.ringoffset = 0.45f;
        Movement.HealthPulses = 10;
        Movement.HealthTicks = 0.15f;
        Movement.HealthCooldown = 15;

        // The timer starts at 0.5 and is truncated to an int, so ActualTime reads 0 for the first
        // half second.
        TimeManager.time = 0.5f;
        // Resetting waves here makes the first SpawnWave of the new run become wave 1.
        EnemyManager.waves = 0;
        Movement.xpcount = 0f;
        Movement.LevelCounter = 1;

        SceneManager.LoadScene("Loading", LoadSceneMode.Single);
    }

    public void ExitGame(){
        Application.Quit();
    }

    public void LoadGameSettings(){
        SceneManager.LoadScene("NewGame");
    }

    public void LoadMainScreen(){
        SceneManager.LoadScene("Main Screen");
    }

    public void ShowUpdateInfo(){
        if(!UpdateInfo1.activeSelf)
        UpdateInfo1.SetActive(true);
        else UpdateInfo1.SetActive(false);
    }
 
    /// <summary>
    /// SwitchDif labels 3 as Easy, 2 as Normal and 1 as Hard.
    /// </summary>
    public static float difficulty = 2f;
    public void SwitchDif(){
        if(difficulty == 2f){
            difficulty = 3f;
            diff.SetText("Easy");
        }
        else if(difficulty == 3f){
            difficulty = 1f;
            diff.SetText("Hard");
        }
        else if(difficulty == 1f){
            difficulty = 2f;
            diff.SetText("Normal");
        }
    }

    public void SwitchQuality(){
        if(LowQuality == false){
            LowQuality = true;
            quality.SetText("Low Quality");
        }else if(LowQuality == true){
            LowQuality = false;
            quality.SetText("High Quality");
        }
    }

    /// <summary>
    /// This is only a cycle key. Its starting value of 3 matches the default wavetimes of 30, and
    /// each press steps the wave length through 30→25→20→10→50→40→30 seconds.
    /// </summary>
    public static float speed = 3f;

    public void SwitchSpeed(){
        if(speed == 3f){
            speed = 2f;
            EnemyManager.wavetimes = 25;
            speedtxt.SetText("25s");
        }
        else if(speed == 2f){
            speed = 1f;
            EnemyManager.wavetimes = 20;
            speedtxt.SetText("20s");
        }
        else if(speed == 1f){
            speed = 0f;
            EnemyManager.wavetimes = 10;
            speedtxt.SetText("10s !?");
        }
        else if(speed == 0f){
            speed = 5f;
            EnemyManager.wavetimes = 50;
            speedtxt.SetText("50s");
        }
        else if(speed == 5f){
            speed = 4f;
            EnemyManager.wavetimes = 40;
            speedtxt.SetText("40s");
        }
        else if(speed == 4f){
            speed = 3f;
            EnemyManager.wavetimes = 30;
            speedtxt.SetText("30s");
        }
    }

}
