/*
 * Repeating counter that adds or subtracts countSpeed every speedRate seconds once Play is called.
 * Each tick it sends a CountDown message to the GameObject and raises On_CountDownHandle with the
 * new value. In countdown mode it stops at zero and then also sends CountDownFinish and raises
 * On_CountFinishHandle. Counting up never finishes by itself.
 */
using UnityEngine;
using System;

public class CountTime : MonoBehaviour {
	public float startValue =0;
	//是否为倒计时
	public bool inversion;
	private float currentTime=0;
	//速度频率
	public float speedRate=1;
	//计数速度
	public float countSpeed=1;
		
	public delegate void CountDownHandle(float time);
	public delegate void CountDownFinishHandle();
	public event CountDownHandle On_CountDownHandle;
	public event CountDownFinishHandle On_CountFinishHandle;
	// Use this for initialization
	void Start () {
		Reset();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void Play(){
		// The IsInvoking check stops repeated Play calls from scheduling more than one tick. The
		// first tick comes after a full speedRate delay.
		if(!IsInvoking("Count")){
			InvokeRepeating("Count",speedRate,speedRate);
		}
	}

	public void Stop(){
		if(IsInvoking("Count")){
			CancelInvoke("Count");
		}
	}

	public void Reset(){
		currentTime=startValue;
	}

	private void Count(){
		currentTime+=(inversion?-countSpeed:countSpeed);
		bool finish=false;
		if(inversion){
			// Clamps an overshoot such as 0.5 - 1 to exactly 0 and stops the timer before
			// listeners see the value.
			if(currentTime<=0){
				currentTime=0;
				finish=true;
				Stop();
			}
		}

		gameObject.SendMessage("CountDown",currentTime,SendMessageOptions.DontRequireReceiver);
		if(On_CountDownHandle!=null)On_CountDownHandle(currentTime);

		if(finish){
			gameObject.SendMessage("CountDownFinish",SendMessageOptions.DontRequireReceiver);
			if(On_CountFinishHandle!=null)On_CountFinishHandle();
		}
	}

	public float CurrentTime{
		get{return currentTime;}
	}


	public override string ToString (){
		// Treats the value as seconds, so 75 is formatted as 00:01:15.
		TimeSpan span=TimeSpan.FromSeconds(currentTime);
		return span.ToString();

	}
}
