/*
 * Runs the opening sequence for an opened box: after StartOpenBoxEvent's delay it spawns the
 * particle effect, pays out through TreasureBox.GiveItem, and destroys the box showTime seconds
 * later.
 */
using UnityEngine;

public class OpenTresureBox : MonoBehaviour 
{
	TreasureBox treasureBox;
	
	public string particlePathName = "effect/etc/box open effect";
	
	public float showTime = 1.1f;

	public void SetTreasureBox(TreasureBox box)
	{
		treasureBox = box;
	}

	void OpenTreasureBoxProcess()
	{
		Destroy(treasureBox.gameObject, showTime);
		
		Instantiate(Resources.Load(particlePathName), transform.position, transform.rotation);
		
		treasureBox.GiveItem();
	}
	
	public void StartOpenBoxEvent(float destroyTime)
	{
		Invoke("OpenTreasureBoxProcess", destroyTime);
	}
}
