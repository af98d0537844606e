/*
 * Counts down from the time given to SetTime once TimerStart is called, and writes minutes, two
 * second digits and two hundredth-of-a-second digits to separate labels each frame. TimerPause
 * stops counting but keeps the elapsed time. When the time reaches zero, it calls the game's
 * stage-clear process and destroys its own object.
 */
using UnityEngine;

public class LimitTimer : MonoBehaviour
{
	public UILabel minLabel;
	public UILabel secLabel1;
	public UILabel secLabel2;
	public UILabel msecLabel1;
	public UILabel msecLabel2;
	
	private float time;
	public int minute = 0;
	public int second = 0;
	private float deltaTime = 0.0f;
	
	public bool  isTimerStart = false;
	
	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
		if (!isTimerStart)
			return;

	
		deltaTime += Time.deltaTime;
		 
		float msecTime = time - deltaTime;
		
		if (msecTime > 0) {
			int min = (int)(msecTime / 60);
			int sec = (int)(msecTime - min * 60);
			// For example, with 75.5 s left, min is 1, sec is 15 and msec is 50, so the labels
			// read 1, 1, 5, 5, 0.
			int msec = (int)((msecTime - min * 60 - sec ) * 100); 

			minLabel.text = min.ToString();
			
			int msecBuff=(int)(sec/10);
			secLabel1.text = msecBuff.ToString () +"";
			secLabel2.text = (sec-msecBuff*10).ToString()+"";
			
			int msecBuff2=(int)(msec/10);
			msecLabel1.text = msecBuff2.ToString()+"";
			msecLabel2.text = (msec-msecBuff2*10).ToString()+"";
			
		} else {
			ClGame.Instance().StageClearProcess();
			Destroy(gameObject);	
		}
	}

	
	public void SetTime (int min, int sec) {
		deltaTime = 0.0f;
		time= min*60 + sec;
	}
	
	public void TimerStart () {
		isTimerStart=true;

	}
	public void TimerPause () {

		isTimerStart=false;
	}
	
}
