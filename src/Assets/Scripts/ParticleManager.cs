/*
 * An empty behaviour whose Start and Update do nothing.
 */
using UnityEngine;

public class ParticleManager : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
