/*
 * Once the pickup is within Movement.xprange of the player, it moves toward the player by xpspeed
 * times the scaled frame time; on arrival it adds 1 to Movement.xpcount and destroys itself.
 */
using UnityEngine;

public class XpAI : MonoBehaviour
{
    public static float xpspeed = 10f;
    public GameObject player;

    void Update(){
        Vector3 target = player.transform.position;
        float distance = Vector3.Distance(transform.position, target);
        if(distance <= Movement.xprange){
            float step = xpspeed*Time.deltaTime;
            // A step that would pass the player counts as arrival, so the pickup does not
            // overshoot.
            if(step >= distance){
                Movement.xpcount += 1;
                Destroy(gameObject);
            }else{
                Vector3 newPosition = transform.position;
                newPosition.x += (target.x - newPosition.x)*step/distance;
                newPosition.y += (target.y - newPosition.y)*step/distance;
                newPosition.z += (target.z - newPosition.z)*step/distance;
                transform.position = newPosition;
            }
        }
    }
}
