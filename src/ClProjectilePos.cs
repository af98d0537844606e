using UnityEngine;

public class ClProjectilePos : MonoBehaviour
{
    Transform	myTransform;

	// Use this for initialization
	void Awake ()
	{
        // Marks a fire position: the GameObject deactivates itself on Awake, and GetFirePos
        // reports its position relative to its parent.
        myTransform				= transform;
        gameObject.active		= false;
	}


    public Vector3 GetFirePos()
    {
        return myTransform.localPosition;
    }

}
