using UnityEngine;

/// <summary>
/// Sets off the spawn trigger on this object as if the controlled unit had walked into it
/// (Stage14SpawnHeroManager calls it, by name, after the boss appears).
/// </summary>
public class SendSpawnTriggerEvent : MonoBehaviour
{
	public void UseTriggerEnterEvent()
	{
		ClGame game = ClGame.Instance();
		if(game == null || game.currentControlUnit == null)
			return;
		
		Collider unitCollider = game.currentControlUnit.GetComponent<Collider>();
		if(unitCollider == null)
			return;
		
		gameObject.SendMessage("OnTriggerEnter", unitCollider, SendMessageOptions.DontRequireReceiver);
	}
}
