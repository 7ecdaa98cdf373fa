/*
 * Turns collected xp into level-ups: Update compares the static xpcount with a cost that grows by
 * 5 per level. Once the cost is met, it draws three different upgrade codes into the
 * UpgradeCategory and UpgradeType statics, shows the cards and the dark background, hides pause
 * and sets Time.timeScale to 0. IsUpgrading blocks the next level-up, and nothing here clears it
 * or restores time.
 */
using System.Collections.Generic;
using UnityEngine;

public class Movement : MonoBehaviour
{
    public static float speed = 10f;
    public static float health = 100f;
    public static float maxhealth = 100f;
    public static float critmultiplier = 2f;
    public static float critchance = 1f;
    public static float regen = 1f;
    public static float defence = 0f;
    public static float xprange = 1.5f;
    public static float DashCooldown = 3f;
    public static float DashSpeed = 2f;
    public static float DashDuration = 0.2f;
    public static int HealthPulses = 10;
    public static float HealthTicks = 0.15f;
    public static int HealthCooldown = 15;
    public static float xpcount = 0f;
    public static int LevelCounter = 1;
    public static int UpgradeCategory1, UpgradeCategory2, UpgradeCategory3;
    public static int UpgradeType1, UpgradeType2, UpgradeType3;
    public static bool IsUpgrading = false;

    public GameObject Upgrade1, Upgrade2, Upgrade3, BackgroundBlack, pause;

    void Update(){
        // The cost is 5*LevelCounter and the rest carries over: 7 xp at level 1 leaves 2 and level
        // 2, which then needs 10.
        if(!IsUpgrading && xpcount >= 5*LevelCounter){
            xpcount -= 5*LevelCounter;
            LevelCounter++;
            DrawUpgrades();
            Upgrade1.SetActive(true);
            Upgrade2.SetActive(true);
            Upgrade3.SetActive(true);
            BackgroundBlack.SetActive(true);
            pause.SetActive(false);
            Time.timeScale = 0f;
            IsUpgrading = true;
        }
    }

    // Each upgrade is category*10 + type, as Upgrading knows them: an attack's unlock (type 1) while it is locked, its other types after.
    void DrawUpgrades(){
        int[] types = {0, 7, 4, 5, 5, 4, 4, 4};
        List<int> upgrades = new List<int>();
        for(int category = 1; category < types.Length; category++){
            bool attack = category == 3 || category == 4 || category == 5 || category == 7;
            for(int type = 1; type <= types[category]; type++){
                // Attack categories 3, 4, 5 and 7 offer only their unlock while upg[c,1] is 0,
                // then their later types: a locked category 3 gives 31, an unlocked one gives 32
                // to 35. Categories 1, 2 and 6 always add 15 codes, so three draws never run out.
                if(!attack || (type == 1) == (Upgrading.upg[category, 1] == 0))
                    upgrades.Add(category*10 + type);
            }
        }
        int upgrade = Draw(upgrades);
        UpgradeCategory1 = upgrade/10;
        UpgradeType1 = upgrade%10;
        upgrade = Draw(upgrades);
        UpgradeCategory2 = upgrade/10;
        UpgradeType2 = upgrade%10;
        upgrade = Draw(upgrades);
        UpgradeCategory3 = upgrade/10;
        UpgradeType3 = upgrade%10;
    }

    int Draw(List<int> upgrades){
        // Removed once drawn so the three picks differ; Range leaves out its max, so the index is
        // valid.
        int upgrade = upgrades[Random.Range(0, upgrades.Count)];
        upgrades.Remove(upgrade);
        return upgrade;
    }
}
