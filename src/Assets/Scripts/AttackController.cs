/*
 * Holds each attack's numbers as public static fields: one copy, shared by all instances and kept
 * through scene loads, since loading a scene resets no statics. The class has no instance members,
 * and Host's show command prints these values.
 */
using UnityEngine;

public class AttackController : MonoBehaviour
{
    public static float DaggerDirection = 0f;
    public static int DaggerLevel = 0;
    public static int DaggerDamage = 3;
    public static int DaggerAmount = 3;
    public static float DaggerCooldown = 2.5f;
    public static float DaggerSpeed = 16f;
    public static int OrbitDamage = 10;
    public static float OrbitSpeed = 4.5f;
    public static float OrbitDistance = 1.8f;
    public static int ShotLevel = 0;
    public static int ShotDamage = 28;
    public static float ShotAmount = 1f;
    public static float ShotCooldown = 8f;
    public static float ShotSpeed = 22f;
    public static int RainLevel = 0;
    public static float RainDamage = 0.5f;
    public static float RainSpeed = 15f;
    public static float RainPower = 4f;
    public static int PulseLevel = 0;
    public static float FirePulseDamage = 1.5f;
    public static float FirePulsePower = 0.2f;
}
