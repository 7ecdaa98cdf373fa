/*
 * Keeps the attack icon bar in step with upgrade counts, which it reads from Upgrading.upg every
 * frame. The orb icon stays visible, while the other four are found and hidden at start. Each
 * hidden icon is shown in the next free slot to the right of the orb when its summed count first
 * equals 1, so the slot order follows unlock order. The text under each icon shows that sum.
 */
using UnityEngine;
using TMPro;

public class IconManager : MonoBehaviour
{
    /// <summary>
    /// This is the slot index for the next icon to unlock. It starts at 1, so the first unlocked
    /// icon lands one slot to the right of the orb.
    /// </summary>
    public int AttackNumber = 1;

    public static GameObject OrbIcon;
    public static GameObject DaggerIcon;
    public static GameObject ShotIcon;
    public static GameObject LavaRainIcon;
    public static GameObject FireRingIcon;
    public TMP_Text OrbText;
    public TMP_Text DaggerText;
    public TMP_Text ShotText;
    public TMP_Text LavaRainText;
    public TMP_Text FireRingText;
    void Start()
    {
        OrbIcon = GameObject.Find("OrbIcon");

        DaggerIcon = GameObject.Find("DaggerIcon");
        DaggerIcon.SetActive(false);
        ShotIcon = GameObject.Find("ShotIcon");
        ShotIcon.SetActive(false);
        LavaRainIcon = GameObject.Find("LavaRainIcon");
        LavaRainIcon.SetActive(false);
        FireRingIcon = GameObject.Find("FireRingIcon");
        FireRingIcon.SetActive(false);
        
    }

    public void Update(){
        SetDisplayIcons();
    }

    public void LoadIcon(GameObject icon){
        Vector3 newPosition = OrbIcon.transform.position;
        // Slots are Screen.width/25.5 pixels apart, for example 100 px on a 2550-wide screen.
        newPosition.x += Screen.width/25.5f * AttackNumber;
        icon.transform.position = newPosition;
        icon.SetActive(true);
        AttackNumber++;
    }

    public void SetDisplayIcons(){
        // The +1 makes the orb counter show 1 when no orb entries are set.
        int upgOrb = Upgrading.upg[2,1]+Upgrading.upg[2,2]+Upgrading.upg[2,3]+Upgrading.upg[2,4] + 1;
        int upgDagger = Upgrading.upg[3,1]+Upgrading.upg[3,2]+Upgrading.upg[3,3]+Upgrading.upg[3,4]+Upgrading.upg[3,5];
        int upgShot = Upgrading.upg[4,1]+Upgrading.upg[4,2]+Upgrading.upg[4,3]+Upgrading.upg[4,4]+Upgrading.upg[4,5];
        int upgRain = Upgrading.upg[5,1]+Upgrading.upg[5,2]+Upgrading.upg[5,3]+Upgrading.upg[5,4];
        int upgRing = Upgrading.upg[7,1]+Upgrading.upg[7,2]+Upgrading.upg[7,3]+Upgrading.upg[7,4];

        if(upgDagger == 1 && !DaggerIcon.activeSelf)
        LoadIcon(DaggerIcon);
        if(upgShot == 1 && !ShotIcon.activeSelf)
        LoadIcon(ShotIcon);
        if(upgRain == 1 && !LavaRainIcon.activeSelf)
        LoadIcon(LavaRainIcon);
        if(upgRing == 1 && !FireRingIcon.activeSelf)
        LoadIcon(FireRingIcon);

        OrbText.SetText(upgOrb.ToString());
        DaggerText.SetText(upgDagger.ToString());
        ShotText.SetText(upgShot.ToString());
        LavaRainText.SetText(upgRain.ToString());
        FireRingText.SetText(upgRing.ToString());
    }
}
