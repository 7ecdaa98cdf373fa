/*
 * Scatters a random decorative map when the scene starts, then keeps spawning apples over time.
 * Items land on integer cells with x in -200..199 and y in -80..79. Every generator except the
 * walls shares the static Decorations grid, marking the cells it fills so later generators reroll
 * onto free ones. Start runs the generators in a fixed order, so the barrels and stones claim
 * cells before the apples, mushrooms and grass. Most placed objects go through FlipObj for random
 * mirroring, and LowQuality cuts the mushroom, stone and grass counts to a quarter.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NdMapGenerator : MonoBehaviour
{
    public GameObject mushroom1, mushroom2, mushroom3, stone1, stone2, stone3, stone4, grass1, grass2, grass3, grass4, smallgrass1, smallgrass2, smallgrass3, leaf1, leaf2;
    public GameObject wall, verticalwall, player, barrel, barrel2, apple, egg1;
    /// <summary>
    /// Occupancy grid indexed by coordinate plus Offset, where 1 means taken. With Offset 1000, x
    /// -200 maps to index 800 and y 79 maps to 1079, so the neighbor marks one cell past the
    /// sampled range still fit.
    /// </summary>
    public static int[,] Decorations = new int[2005, 2005];
    public static int Offset = 1000;
    public int LastX, LastY;
    /// <summary>
    /// Holds the latest instance so FlipObj can run once after the branching Instantiate calls.
    /// </summary>
    GameObject decoration;
    // Start is called before the first frame update
    void Start()
    {
        // The grid is static and keeps its values across scene loads, so it is wiped before any
        // generator reads it.
        System.Array.Clear(Decorations, 0, Decorations.Length);
        WallGenerate();
        EasterEggs();
        BarrelGenerate();
        StoneGenerate();
        AppleGenerate();
        MushroomGenerate();
        GrassGenerate();
        // Started last, so its first apple already sees every cell marked by the generators above.
        StartCoroutine(Regenerate());
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Places one egg in an outer x band, -200..-150 or 150..199, by rerolling while x lies
    /// strictly between -150 and 150 or the cell is marked. The egg does not mark its own cell.
    /// </summary>
    void EasterEggs()
    {
        Debug.Log("EggsPlaced");
        int i = Random.Range(-200, 200);
        int j = Random.Range(-80, 80);
        // Only walls have been placed at this point, and they mark nothing, so in practice only
        // the x-band test causes rerolls.
        for (; Decorations[i + Offset, j + Offset] == 1 || (i < 150 && i > -150);
            i = Random.Range(-200, 200), j = Random.Range(-80, 80)) { }
        Instantiate(egg1, new Vector3(i, j, 10), transform.rotation);

    }
    void AppleGenerate()
    {
        Debug.Log("ApplesPlaced");

        // s runs from 0 through 12, placing 13 apples.
        for (int s = 0; s <= 12; s++)
        {
            int i = Random.Range(-200, 200);
            int j = Random.Range(-80, 80);
            // Draws random cells until it finds an unmarked one, with no attempt cap. The 400 by
            // 160 sampled cells far outnumber the few thousand placements.
            for (; Decorations[i + Offset, j + Offset] == 1;
            i = Random.Range(-200, 200), j = Random.Range(-80, 80)) { }

            decoration = Instantiate(apple, new Vector3(i, j, -0.5f), transform.rotation);
                FlipObj(decoration);

                Decorations[i + Offset, j + Offset] = 1;
        }
    }

    /// <summary>
    /// Horizontal pieces go every 4.3 units from x -201 to just below 201, at y 80.5 and -82.5.
    /// Vertical pieces go every 0.5 units at x 201 and -202. All of them sit outside the sampled
    /// cell range, so none are marked.
    /// </summary>
    void WallGenerate()
    {
        Debug.Log("WallsPlaced");

        for (float i = -201; i < 201; i += 4.3f)
        {
            Instantiate(wall, new Vector3(i, 80.5f, 0.1f), transform.rotation);
            Instantiate(wall, new Vector3(i, -82.5f, -0.5f), transform.rotation);
        }

        for (float j = -81; j < 81; j += 0.5f)
        {
            Instantiate(verticalwall, new Vector3(201, j, -0.5f), transform.rotation);
            Instantiate(verticalwall, new Vector3(-202, j, -0.5f), transform.rotation);
        }
    }
    void FlipObj(GameObject obj)
    {
        if (!MainButtons.LowQuality)
        {
            // Integer Random.Range excludes its upper bound, so this yields 1 or 2 and mirrors
            // about half the objects by negating x scale. In LowQuality mode objects keep their
            // prefab orientation.
            int random = Random.Range(1, 3);
            Vector3 scale = obj.transform.localScale;

            if (random == 1)
            {
                scale.x = -scale.x;
            }

            obj.transform.localScale = scale;
        }
    }
    void BarrelGenerate()
    {
        Debug.Log("BarrelsPlaced");

        // Places 71 barrels. A rand of 1..10 (10%) picks barrel2 and 11..100 picks the regular
        // barrel.
        for (int s = 0; s <= 70; s++)
        {
            int i = Random.Range(-200, 200);
            int j = Random.Range(-80, 80);
            int rand = Random.Range(1, 101);
            for (; Decorations[i + Offset, j + Offset] == 1;
            i = Random.Range(-200, 200), j = Random.Range(-80, 80)) { }

            if (rand <= 10)
            {
                decoration = Instantiate(barrel2, new Vector3(i, j, -0.5f), transform.rotation);

            }
            else if (rand <= 100)
            {
                decoration = Instantiate(barrel, new Vector3(i, j, -0.5f), transform.rotation);
            }
            FlipObj(decoration);

            // Reserves a plus shape, the cell and its four neighbors, so later items never land
            // directly beside a barrel.
            Decorations[i + Offset, j + Offset] = 1;
            Decorations[i + 1 + Offset, j + Offset] = 1;
            Decorations[i - 1 + Offset, j + Offset] = 1;
            Decorations[i + Offset, j - 1 + Offset] = 1;
            Decorations[i + Offset, j + 1 + Offset] = 1;
        }
    }
    /// <summary>
    /// Drops one apple on a free cell, waits, then starts a fresh copy of itself. The delay is
    /// max(10, 30 - LevelCounter / 5) seconds: a LevelCounter of 50 gives 20 s, and from 100 upward
    /// it stays at 10 s. These apples do not mark their cells.
    /// </summary>
    IEnumerator Regenerate()
    {
        int i = Random.Range(-200, 200);
        int j = Random.Range(-80, 80);
        for (; Decorations[i + Offset, j + Offset] == 1;
        i = Random.Range(-200, 200), j = Random.Range(-80, 80)) { }



        decoration = Instantiate(apple, new Vector3(i, j, -0.5f), transform.rotation);
            FlipObj(decoration);


        yield return new WaitForSeconds(Mathf.Max(10, 30 - Movement.LevelCounter / 5));
        StartCoroutine(Regenerate());
    }
    void MushroomGenerate()
    {
        Debug.Log("ShroomsPlaced");

        

        // Runs 211 passes (s 0..210), or 53 in LowQuality, since 210 / 4 truncates to 52.
        int v = 210;
        if (MainButtons.LowQuality)
        {
            v = v / 4;
        }
        for (int s = 0; s <= v; s++)
        {

            
            int rand = Random.Range(1, 101);
            int i = Random.Range(-200, 200);
            int j = Random.Range(-80, 80);

            for (; Decorations[i + Offset, j + Offset] == 1;
            i = Random.Range(-200, 200), j = Random.Range(-80, 80)) { }

            // Random.Range(1, 40) returns 1..39, so about 10 passes in 39 try to place a mushroom
            // next to the previous pass's cell instead of at the fresh one.
            if (Random.Range(1, 40) <= 10)
            {
                // Integer Random.Range(1, 2) can only return 1, so the target is always (LastX +
                // 1, LastY + 1), and each retry re-tests that same cell.
                int randomx = Random.Range(1, 2);
                int randomy = Random.Range(1, 2);
                int count = 10;
                // Allows at most 10 checks. If the cell stays marked, count reaches 0 and this
                // pass places nothing.
                for (; Decorations[LastX + randomx + Offset, LastY + randomy + Offset] == 1;)
                {
                    randomx = Random.Range(1, 2);
                    randomy = Random.Range(1, 2);
                    count--;
                    if (count == 0)
                    {
                        break;
                    }
                }
                if (count != 0)
                {
                    // 1..60 picks mushroom1, 61..90 picks mushroom2 and 91..100 picks mushroom3.
                    if (rand <= 60)
                    {
                        decoration = Instantiate(mushroom1, new Vector3(LastX + randomx, LastY + randomy, 10), transform.rotation);
                    }
                    else if (rand <= 90)
                    {
                        decoration = Instantiate(mushroom2, new Vector3(LastX + randomx, LastY + randomy, 10), transform.rotation);
                    }
                    else if (rand <= 100)
                    {
                        decoration = Instantiate(mushroom3, new Vector3(LastX + randomx, LastY + randomy, 10), transform.rotation);
                    }


                    FlipObj(decoration);

                    Decorations[LastX + randomx + Offset, LastY + randomy + Offset] = 1;
                }
            }
            else
            {
                if (rand <= 60)
                {
                    decoration = Instantiate(mushroom1, new Vector3(i, j, 10), transform.rotation);
                }
                else if (rand <= 90)
                {
                    decoration = Instantiate(mushroom2, new Vector3(i, j, 10), transform.rotation);
                }
                else if (rand <= 100)
                {
                    decoration = Instantiate(mushroom3, new Vector3(i, j, 10), transform.rotation);
                }


                FlipObj(decoration);
                Decorations[i + Offset, j + Offset] = 1;
            }
            // The free cell rolled this pass becomes the next anchor even when a neighbor mushroom
            // was placed, so the pairs do not chain. On the first pass LastX and LastY hold
            // whatever the fields already contain.
            LastX = i;
            LastY = j;
        }
    }

    void StoneGenerate()
    {
        Debug.Log("StonesPlaced");

        // Places 181 stones, or 46 in LowQuality (180 / 4 = 45).
        int v = 180;
        if (MainButtons.LowQuality)
        {
            v = v / 4;
        }
        for (int s = 0; s <= v; s++)
        {
            int rand = Random.Range(1, 101);
            int i = Random.Range(-200, 200);
            int j = Random.Range(-80, 80);

            
            for (; Decorations[i + Offset, j + Offset] == 1;
            i = Random.Range(-200, 200), j = Random.Range(-80, 80)) { }
      
            // stone1, stone2 and stone3 get 30% each and stone4 gets 10%. Only stone2 sits at z
            // 10, and no stone is passed to FlipObj.
            if (rand <= 30)
            {
                decoration = Instantiate(stone1, new Vector3(i, j, -0.5f), transform.rotation);
            }
            else if (rand <= 60)
            {
                decoration = Instantiate(stone2, new Vector3(i, j, 10), transform.rotation);
            }
            else if (rand <= 90)
            {
                decoration = Instantiate(stone3, new Vector3(i, j, -0.5f), transform.rotation);
            }
            else if (rand <= 100)
            {
                decoration = Instantiate(stone4, new Vector3(i, j, -0.5f), transform.rotation);
            }

            Decorations[i + Offset, j + Offset] = 1;

                // Only stone2 also reserves its four neighbors, giving it the same plus-shaped
                // footprint as a barrel.
                if (rand > 30 && rand <= 60)
                {
                    Decorations[i + 1 + Offset, j + Offset] = 1;
                    Decorations[i - 1 + Offset, j + Offset] = 1;
                    Decorations[i + Offset, j - 1 + Offset] = 1;
                    Decorations[i + Offset, j + 1 + Offset] = 1;
                }
            }

        }
    void GrassGenerate()
    {
        Debug.Log("GrassAndLeavesPlaced");

        int v = 2200;
        if (MainButtons.LowQuality)
        {
            v = v / 4;
        }
        for (int s = 0; s <= v; s++)
        {
            int rand = Random.Range(1, 101);
            int i = Random.Range(-200, 200);
            int j = Random.Range(-80, 80);


            for (; Decorations[i + Offset, j + Offset] == 1;
            i = Random.Range(-200, 200), j = Random.Range(-80, 80)) { }

            // Seven 14-point bands cover rand 1..98 for the four grass and three small grass
            // prefabs. Values 99 and 100 pick leaf1 and leaf2, at 1% each.
            if (rand <= 14)
            {
                decoration = Instantiate(grass1, new Vector3(i, j, 10), transform.rotation);
            }
            else if (rand <= 28)
            {
                decoration = Instantiate(grass2, new Vector3(i, j, 10), transform.rotation);
            }
            else if (rand <= 42)
            {
                decoration = Instantiate(grass3, new Vector3(i, j, 10), transform.rotation);
            }
            else if (rand <= 56)
            {
                decoration = Instantiate(grass4, new Vector3(i, j, 10), transform.rotation);
            }
            else if (rand <= 70)
            {
                decoration = Instantiate(smallgrass1, new Vector3(i, j, 10), transform.rotation);
            }
            else if (rand <= 84)
            {
                decoration = Instantiate(smallgrass2, new Vector3(i, j, 10), transform.rotation);
            }
            else if (rand <= 98)
            {
                decoration = Instantiate(smallgrass3, new Vector3(i, j, 10), transform.rotation);
            }
            else if (rand <= 99)
            {
                decoration = Instantiate(leaf1, new Vector3(i, j, 10), transform.rotation);
            }
            else if (rand <= 100)
            {
                decoration = Instantiate(leaf2, new Vector3(i, j, 10), transform.rotation);
            }

        FlipObj(decoration);
        // Grass runs last in Start, so its marks only steer the apples that Regenerate spawns
        // later.
        Decorations[i + Offset, j + Offset] = 1;

        }

    }
}
