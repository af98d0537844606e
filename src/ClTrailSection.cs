/*
 * Holds one trail sample: a point, its up direction and a time.
 */
using UnityEngine;

class ClTrailSection  {
	public Vector3	point;
	public Vector3	upDir;
	public float	time;
	
	public ClTrailSection() {}
	public ClTrailSection(Vector3 p, float t) {point = p; time = t;}
};
