/*
 * Keeps this object, normally a camera, trailing a target GameObject at a fixed offset inside a
 * rectangular dead zone. Each physics step it pulls a stored scroll point just far enough to stay
 * within deadZone of the offset target position. It then eases x and y toward that scroll point,
 * and z toward the target, with a lerp factor that restarts whenever the target moves.
 */
using UnityEngine;

public class CameraFollow:MonoBehaviour {
	public GameObject target;
	public float tweenSpeed=0.9f;
	private float tweenTime;
	public Vector3 distanceToTarget=new Vector3(0,0,-10);
	private Vector3 lastPos;
	public Vector2 deadZone=new Vector2(2,2);
	private Vector2 scrollPos=new Vector2();
	public bool followX=true;
	public bool followY=true;
	public bool followZ=true;
	void Start () {
		lastPos=new Vector3();
	}
	
	void Update () {
	
	}
	
	void FixedUpdate () {
		if(target){
			Vector3 p=target.transform.position+distanceToTarget;
			
				
			// The scroll point changes only when it leaves the box of half-size deadZone around p.
			// With deadZone.x 2, p.x 5 and scrollPos.x 0, the upper clamp at 7 leaves it alone and
			// the lower clamp lifts it to 3.
			float nv=p.x+deadZone.x;
			if(scrollPos.x>nv)scrollPos.x=nv;
			nv=p.x-deadZone.x;
			if(scrollPos.x<nv)scrollPos.x=nv;
			nv=p.y+deadZone.y;
			if(scrollPos.y>nv)scrollPos.y=nv;
			nv=p.y-deadZone.y;
			if(scrollPos.y<nv)scrollPos.y=nv;
			
			
			// Any change of the followed position resets the lerp factor. With tweenSpeed 0.9 the
			// camera covers 90% of the gap on that step and the rest from the next step on, once
			// the factor is clamped to 1.
			if(!p.Equals(lastPos)){
				tweenTime=0;
				lastPos=p;
			}
			tweenTime+=tweenSpeed;
			tweenTime=Mathf.Clamp01(tweenTime);
			
			Vector3 pos=transform.position;
			if(followX)pos.x=Mathf.Lerp(pos.x,scrollPos.x,tweenTime);
			if(followY)pos.y=Mathf.Lerp(pos.y,scrollPos.y,tweenTime);
			if(followZ)pos.z=Mathf.Lerp(pos.z,p.z,tweenTime);
			transform.position=pos;
		}
	}
}
