/*
 * Shows the three level-up cards and applies the one the player picks. Each frame, every card's
 * Update copies its category and type from Movement's slot fields based on the object's tag, and
 * ShowText writes the matching title and description. Ugrade sends the pick to a handler for its
 * category: 1 is player stats, 2 orbs, 3 daggers, 4 PowerShot, 5 Lava Rain, 6 dash and health
 * gain, and 7 fire ring. The handler changes static values on Movement, AttackController or XpAI,
 * or scales a referenced object. Ugrade then records the pick in upg, closes the upgrade screen
 * and lets time run again.
 */
using UnityEngine;
using TMPro;


public class Upgrading : MonoBehaviour
{

    public GameObject BaseAttack1, BaseAttack2, BaseAttack3, Upgrade, shot, rain, pulse;
    
    public GameObject Upgrade1, Upgrade2, Upgrade3, BackgroundBlack, pause;
    public TMP_Text UpTitle, UpDesc;
    /// <summary>
    /// Static count of picks per (category, type), increased in Ugrade and shared by all cards. A
    /// size of 105 allows indices 0..104 in each dimension.
    /// </summary>
    public static int[,] upg = new int[105, 105];
    /// <summary>
    /// Static fire ring offset that starts at 0.45 and grows by 0.11 with each ring size pick.
    /// </summary>
    public static float ringoffset = 0.45f;
    /// <summary>
    /// The card's current offer. Update overwrites it every frame whenever the object's tag matches
    /// one of the three slots.
    /// </summary>
    public int UpgradeCategory;
    public int UpgradeType;

    /// <summary>
    /// Sets every pick count back to 0 by walking all 105 by 105 entries.
    /// </summary>
    public static void MakeArrayZero()
    {
        for (int i = 0; i < 105; i++)
        {
            for (int q = 0; q < 105; q++)
            {
                upg[i, q] = 0;
            }
        }
    }


    /// <summary>
    /// Runs every frame, so the card always follows whatever Movement offers in its slot. An object
    /// with none of the three tags keeps its own field values.
    /// </summary>
    public void Update()
    {
        if (gameObject.tag == "Upgrade1")
        {
            UpgradeCategory = Movement.UpgradeCategory1;
            UpgradeType = Movement.UpgradeType1;

        }
        else if (gameObject.tag == "Upgrade2")
        {
            UpgradeCategory = Movement.UpgradeCategory2;
            UpgradeType = Movement.UpgradeType2;
        }
        else if (gameObject.tag == "Upgrade3")
        {
            UpgradeCategory = Movement.UpgradeCategory3;
            UpgradeType = Movement.UpgradeType3;
        }

        ShowText();
    }
    /// <summary>
    /// Maps the (category, type) pair to card text. A pair with no branch leaves the previous text
    /// on screen.
    /// </summary>
    public void ShowText()
    {
        if (UpgradeCategory == 1)
        {
            if (UpgradeType == 1)
            {
                UpTitle.SetText("Max Health");

                UpDesc.SetText("Increases your health by 10%");
            }
            else if (UpgradeType == 2)
            {
                UpTitle.SetText("Speed");

                UpDesc.SetText("Increases your speed by 0.2 m/s");
            }
            else if (UpgradeType == 3)
            {
                UpTitle.SetText("Health Regen");

                UpDesc.SetText("Increases your health regeneration by 10%");
            }
            else if (UpgradeType == 4)
            {
                UpTitle.SetText("Crit Hit Rate");

                UpDesc.SetText("Increases your critical hit chance by 1%");
            }
            else if (UpgradeType == 5)
            {
                UpTitle.SetText("Crit Hit Damage");

                UpDesc.SetText("Increases your critical hit damage multiplier by 0.1x");
            }
            else if (UpgradeType == 6)
            {
                UpTitle.SetText("Defense");

                UpDesc.SetText("Increases your defense by 3");
            }
            else if (UpgradeType == 7)
            {
                UpTitle.SetText("Magnetism");

                UpDesc.SetText("Increases your Magnetism by 0.25 m");
            }
        }
        else if (UpgradeCategory == 2)
        {
            if (UpgradeType == 1)
            {
                UpTitle.SetText("Orb Damage");

                UpDesc.SetText("Your orb's damage is increased by 2");
            }
            else if (UpgradeType == 2)
            {
                UpTitle.SetText("Orb Speed");

                UpDesc.SetText("Your orb's speed is increased by 0.8 m/s");
            }
            else if (UpgradeType == 3)
            {
                UpTitle.SetText("Orb Scale");

                UpDesc.SetText("Your orb's scale is increased by 0.75 on both axis");
            }
            else if (UpgradeType == 4)
            {
                UpTitle.SetText("Number of Orbs");

                UpDesc.SetText("You now have one more orb");
            }
        }
        else if (UpgradeCategory == 3)
        {
            if (UpgradeType == 1)
            {
                UpTitle.SetText("UNLOCK DAGGERS");

                UpDesc.SetText("New attack: Daggers");
            }
            else if (UpgradeType == 2)
            {
                UpTitle.SetText("Dagger Damage");

                UpDesc.SetText("Increases each dagger's damage by 1");
            }
            else if (UpgradeType == 3)
            {
                UpTitle.SetText("Dagger Pulses");

                UpDesc.SetText("Increases the number of daggers per pulse by 1");
            }
            else if (UpgradeType == 4)
            {
                UpTitle.SetText("Dagger Cooldown");

                UpDesc.SetText("Daggers fire 0.3 seconds faster");
            }
            else if (UpgradeType == 5)
            {
                UpTitle.SetText("Number of Directions");

                UpDesc.SetText("Adds more Dagger Waves in different directions");
            }
        }
        else if (UpgradeCategory == 4)
        {
            if (UpgradeType == 1)
            {
                UpTitle.SetText("UNLOCK POWERSHOT");

                UpDesc.SetText("New attack: PowerShot");
            }
            else if (UpgradeType == 2)
            {
                UpTitle.SetText("Shot Size");

                UpDesc.SetText("Increases shot's size by 1 on both axis");
            }
            else if (UpgradeType == 3)
            {
                UpTitle.SetText("Shot Damage");

                UpDesc.SetText("Increases the shot's damage by 3");
            }
            else if (UpgradeType == 4)
            {
                UpTitle.SetText("Shot Cooldown");

                UpDesc.SetText("The PowerShot fires 1 seconds faster");
            }
            else if (UpgradeType == 5)
            {
                UpTitle.SetText("Shot Amount");

                UpDesc.SetText("The PowerShot fires one more time in a random direction");
            }
        }
        else if (UpgradeCategory == 5)
        {
            if (UpgradeType == 1)
            {
                UpTitle.SetText("UNLOCK LAVA RAIN");

                UpDesc.SetText("New attack: Lava Rain");
            }
            else if (UpgradeType == 2)
            {
                UpTitle.SetText("Rain Damage");

                UpDesc.SetText("Increases the damage of each drop by 0.25");
            }
            else if (UpgradeType == 3)
            {
                UpTitle.SetText("Rain Intensity");

                UpDesc.SetText("Increases the rain's intensity by 10 drops/second");
            }
            else if (UpgradeType == 4)
            {
                UpTitle.SetText("Rain Size");

                UpDesc.SetText("Increases size of each drop by 1 on both axis");
            }
        }
        else if (UpgradeCategory == 6)
        {
            if (UpgradeType == 1)
            {
                UpTitle.SetText("Dash Cooldown");

                UpDesc.SetText("Decreases Dash cooldown by 0.5s");
            }
            else if (UpgradeType == 2)
            {
                UpTitle.SetText("Dash Length");

                UpDesc.SetText("Increases Dash efficiency by 12.5% of original power");
            }
            else if (UpgradeType == 3)
            {
                UpTitle.SetText("Health Gain strength");

                UpDesc.SetText("Increases Health Gain strength");
            }
            else if (UpgradeType == 4)
            {
                UpTitle.SetText("Health Gain Cooldown");

                UpDesc.SetText("Decreases Health Gain cooldown by 2s");
            }
        }
        else if (UpgradeCategory == 7)
        {
            if (UpgradeType == 1)
            {
                UpTitle.SetText("UNLOCK FIRE RING");

                UpDesc.SetText("New attack: Fire Ring");
            }
            else if (UpgradeType == 2)
            {
                UpTitle.SetText("Fire Ring Size");

                UpDesc.SetText("Increases the ring's size by 0.5m");
            }
            else if (UpgradeType == 3)
            {
                UpTitle.SetText("Fire Ring Damage");

                UpDesc.SetText("Increases Fire Ring's damage by 0.25/interval");
            }
            else if (UpgradeType == 4)
            {
                UpTitle.SetText("Fire Ring Cooldown");

                UpDesc.SetText("Enemies damage interval is decreased by 0.02s");
            }
        }
    }
    /// <summary>
    /// Applies the chosen upgrade, then closes the screen. It hides the three cards and the black
    /// background, shows the pause object, sets Time.timeScale back to 1 and clears
    /// Movement.IsUpgrading.
    /// </summary>
    public void Ugrade()
    {
        if (UpgradeCategory == 1)
        {
            UpgradeMain();
        }
        else if (UpgradeCategory == 2)
        {
            UpgradeBaseAttack();
        }
        else if (UpgradeCategory == 3)
        {
            UpgradeDaggers();
        }
        else if (UpgradeCategory == 4)
        {
            UpgradeShot();
        }
        else if(UpgradeCategory == 5)
        {
            UpgradeRain();
        }
        else if (UpgradeCategory == 6)
        {
            UpgradeActives();
        }
        else if (UpgradeCategory == 7) 
        {
            UpgradePulse();
        }

        // Runs after the handler, and runs even when no category matched.
        upg[UpgradeCategory, UpgradeType]++;

        Upgrade1.SetActive(false);
        Upgrade2.SetActive(false);
        Upgrade3.SetActive(false);
        BackgroundBlack.SetActive(false);
        pause.SetActive(true);
        Time.timeScale = 1f;
        Movement.IsUpgrading = false;
    }
    public void UpgradeMain()
    {
        if (UpgradeType == 1)
        {
            // Adds a tenth of max health rounded to a whole number: 123 gains 12 and becomes 135.
            Movement.maxhealth = Movement.maxhealth + Mathf.Round(Movement.maxhealth / 10);
        }
        else if (UpgradeType == 2)
        {
            Movement.speed = Movement.speed + 0.2f;
        }
        else if (UpgradeType == 3)
        {
            // Adds a tenth of regen rounded to two decimals through decimal. For example, 1.5
            // gains 0.15 and becomes 1.65, while 0.37 gains 0.04 (rounded from 0.037) and becomes
            // 0.41.
            Movement.regen = Movement.regen + (float)decimal.Round((decimal)Movement.regen / 10, 2);
        }
        else if (UpgradeType == 4)
        {
            Movement.critchance += 1;
        }
        else if (UpgradeType == 5)
        {
            Movement.critmultiplier = Movement.critmultiplier + 0.1f;
        }
        else if (UpgradeType == 6)
        {
            Movement.defence = Movement.defence + 3;
        }
        else if (UpgradeType == 7)
        {
            // A single Magnetism pick raises Movement.xprange by 0.25 and also raises the static
            // XpAI.xpspeed by 0.5.
            Movement.xprange = Movement.xprange + 0.25f;
            XpAI.xpspeed = XpAI.xpspeed + 0.5f;
        }
    }
    public void UpgradeBaseAttack()
    {
        if (UpgradeType == 1)
        {
            AttackController.OrbitDamage += 2;
        }
        else if (UpgradeType == 2)
        {
            AttackController.OrbitSpeed += 0.8f;
        }
        else if (UpgradeType == 3)
        {
            // Reads only the first orb's scale and grows it by 0.75 on x and y. It then writes
            // that same scale to all three orbs, so orbs 2 and 3 end up matching orb 1.
            // OrbitDistance grows by 0.06 in the same pick.
            Vector3 scale = BaseAttack1.transform.localScale;
            scale.x += 0.75f;
            scale.y += 0.75f;

            AttackController.OrbitDistance = AttackController.OrbitDistance + 0.06f;
            BaseAttack1.transform.localScale = scale;
            BaseAttack2.transform.localScale = scale;
            BaseAttack3.transform.localScale = scale;
        }
    }
    public void UpgradeDaggers()
    {
        if (UpgradeType == 1)
        {
            // The card text calls type 1 unlocking daggers. Here it raises DaggerLevel by one.
            AttackController.DaggerLevel += 1;
        }
        else if (UpgradeType == 2)
        {
            AttackController.DaggerDamage += 1;
        }
        else if (UpgradeType == 3)
        {
            // Each extra dagger per pulse also adds 3 to DaggerSpeed.
            AttackController.DaggerAmount += 1;
            AttackController.DaggerSpeed += 3f;
        }
        else if(UpgradeType == 4)
        {
            AttackController.DaggerCooldown -= 0.3f;
        }
    }
    public void UpgradeShot()
    {
        if (UpgradeType == 1)
        {
            AttackController.ShotLevel += 1;
        }
        else if (UpgradeType == 2)
        {
            // Adds 1 to x and y on the referenced shot object's own scale.
            Vector3 scale = shot.transform.localScale;
            

            scale.x += 1f;
            scale.y += 1f;
            
            shot.transform.localScale = scale;
        }
        else if (UpgradeType == 3)
        {
            AttackController.ShotDamage += 3;
        }
        else if (UpgradeType == 4)
        {
            AttackController.ShotCooldown -= 1f;
        }
        else if (UpgradeType == 5)
        {
            AttackController.ShotAmount++;
        }
    }
    public void UpgradeRain()
    {
        if (UpgradeType == 1)
        {
            AttackController.RainLevel += 1;
        }
        else if (UpgradeType == 2)
        {
            AttackController.RainDamage += 0.25f;
        }
        else if (UpgradeType == 3)
        {
            // Each intensity pick adds 1 to RainPower and 1.2 to RainSpeed.
            AttackController.RainPower += 1;
            AttackController.RainSpeed += 1.2f;
        }
        else if (UpgradeType == 4)
        {
            // Applies the same 1-unit growth on x and y as the shot does, here to the rain object.
            Vector3 scale = rain.transform.localScale;


            scale.x += 1f;
            scale.y += 1f;

            rain.transform.localScale = scale;
        }
    }
    public void UpgradeActives()
    {
        //DASH
        if(UpgradeType == 1)
        {
            Movement.DashCooldown -= 0.5f;
        }
        else if (UpgradeType == 2)
        {
            // Dash length raises both DashSpeed (by 0.25) and DashDuration (by 0.025).
            Movement.DashSpeed += 0.25f;
            Movement.DashDuration += 0.025f;
        }
        //HEALTH
        else if (UpgradeType == 3)
        {
            // Health gain strength adds five pulses and also lowers HealthTicks by 0.02.
            Movement.HealthPulses += 5;
            Movement.HealthTicks -= 0.02f;
        }
        else if (UpgradeType == 4)
        {
            Movement.HealthCooldown -= 2;
        }
    }
    /// <summary>
    /// Uses separate if statements rather than an else-if chain. Each one tests a different
    /// UpgradeType, so at most one runs and their order does not matter.
    /// </summary>
    public void UpgradePulse()
    {
        if (UpgradeType == 1)
        {
            AttackController.PulseLevel += 1;
        }
        if (UpgradeType == 3)
        {
            AttackController.FirePulseDamage += 0.25f;
        }
        if (UpgradeType == 4)
        {
            // Each pick lowers FirePulsePower by 0.02.
            AttackController.FirePulsePower -= 0.02f;
        }
        if (UpgradeType == 2)
        {
            Vector3 scale = pulse.transform.localScale;

            scale.x += 0.5f;
            scale.y += 0.5f;
            // Moves ringoffset along with the 0.5 scale growth. After two size picks it is 0.45 +
            // 0.22 = 0.67.
            ringoffset += 0.11f;
            
            pulse.transform.localScale = scale;
        }
    }
}
