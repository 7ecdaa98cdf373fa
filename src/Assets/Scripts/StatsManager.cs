using UnityEngine;
using UnityEngine.EventSystems;

public class StatsManager : MonoBehaviour,IPointerEnterHandler,IPointerExitHandler
{
    public bool mode;

    float x1,x2;
    void Start()
    {
        x1 = this.transform.position.x;
        x2 = this.transform.position.x + 280*Screen.width/2560;
        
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
        Dash();
    }

    void Dash(){
        if(mode){
            if(this.transform.position.x < x2){
            Vector3 newPosition = this.transform.position;
            newPosition.x += 6*(Screen.width/2560f);
            this.transform.position = newPosition;
            }
            
        }
        else if(!mode && this.transform.position.x > x1){
            Vector3 newPosition = this.transform.position;
            newPosition.x -= 6*(Screen.width/2560f);
            this.transform.position = newPosition;
        }
    }
}
