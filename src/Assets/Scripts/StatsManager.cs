/*
 * Slides a UI panel to the right while the pointer hovers over it, and back to its start position
 * after the pointer leaves. It moves one step each frame.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class StatsManager : MonoBehaviour,IPointerEnterHandler,IPointerExitHandler
{
    public bool mode;

    float startX,endX;
    void Start()
    {
        startX = this.transform.position.x;
        // Travel is 280 px scaled to screen width. On a 2560-wide screen the travel is 280 px in
        // steps of 6 px, so about 47 frames.
        endX = this.transform.position.x + 280*Screen.width/2560;
        
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        mode = true;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        mode = false;
    }

    void Update()
    {
        Slide();
    }

    void Slide(){
        if(mode){
            if(this.transform.position.x < endX){
            Vector3 newPosition = this.transform.position;
            newPosition.x += 6*(Screen.width/2560f);
            this.transform.position = newPosition;
            }
            
        }
        else if(!mode && this.transform.position.x > startX){
            Vector3 newPosition = this.transform.position;
            newPosition.x -= 6*(Screen.width/2560f);
            this.transform.position = newPosition;
        }
    }
}
