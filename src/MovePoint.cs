using UnityEngine;

public class MovePoint : MonoBehaviour {
	private Transform myTransform;
	
	//move time per connection point
	public float showTime = 0.3f;
	public Vector3 myScale = new Vector3(2f, 2f, 2f);
	// Use this for initialization
	void Start () {
		
	}
	
	/// <summary>
	/// Places and scales the marker, then destroys it after showTime seconds.
	/// </summary>
	public void SetMovePoint(Vector3 targetPos) {
		myTransform = transform;
		
		myTransform.localScale = myScale;
		myTransform.position = targetPos;
		
		Destroy(gameObject, showTime);
	}

}
