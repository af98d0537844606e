/*
 * Shows a marker at a target point that grows from zero scale to targetScale over showTime with an
 * overshooting ease, then destroys itself. SetPointOfArrival turns the marker by the negated
 * camera rotation, parks it out of view, starts the tween and then places it 0.1 above the target.
 * The tween's completion callback calls OnComplete.
 */
using System.Collections;
using UnityEngine;

public class PointOfArrival : MonoBehaviour {
    private Transform myTransform;

    //move time per connection point
    public float showTime = 0.3f;
    public Vector3 targetScale = new Vector3(0.2f, 0.2f, 0.2f); 
    public void SetPointOfArrival(Vector3 targetPos) {
        InitMoveTargetPoint();
        
        Hashtable args = new Hashtable();
        args.Add("scale", this.targetScale);
        args.Add("time", (float) this.showTime);
        args.Add("easetype", iTween.EaseType.easeOutBack);
        args.Add("oncomplete", "OnComplete");
	
        iTween.ScaleTo(gameObject, args);
        
        ShowMoveTargetPoint(targetPos);   
    }
    
    private void OnComplete()
    {
        Destroy(gameObject);
    }
    private void InitMoveTargetPoint() {
        myTransform = transform;
        HideMoveTargetPoint();
        
        float deg2rot = -(ClCamera.Instance()).rotAngle;
        
        myTransform.localEulerAngles = new Vector3(0, deg2rot, 0);

        myTransform.localScale = new Vector3(0, 0, 0);
    }

    private void HideMoveTargetPoint() {
       // Parks the marker far above the map until ShowMoveTargetPoint sets its real position.
       myTransform.position = new Vector3(0, 100000, 0);
    }

    private void ShowMoveTargetPoint(Vector3 targetPos) {
        targetPos.y = targetPos.y + 0.1f;
        myTransform.position = targetPos;
    }

}
