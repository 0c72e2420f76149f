/*
 * Four components turn FingerGestures input (finger down, finger up, long press and tap) into
 * notifications. Each Raise method first stores the finger index and position on the inherited
 * properties, so that listeners can read them from the component they are given. It then fires the
 * C# event, passing the component itself, and after that sends the message through the inherited
 * Send. It returns true when the input was handled.
 */
using UnityEngine;

[AddComponentMenu( "FingerGestures/Toolbox/FingerDown" )]
public class TBFingerDown : TBComponent
{
	public TBComponent.Message message = new TBComponent.Message( "OnFingerDown" );
	
	public event TBComponent.EventHandler<TBFingerDown> OnFingerDown;
	
	public bool RaiseFingerDown( int fingerIndex, Vector2 fingerPos )
	{
		FingerIndex = fingerIndex;
		FingerPos = fingerPos;

		if( OnFingerDown != null )
			OnFingerDown(this);

		Send( message );
		
		return true;
	}
}

[AddComponentMenu( "FingerGestures/Toolbox/FingerUp" )]
public class TBFingerUp : TBComponent
{
	public TBComponent.Message message = new TBComponent.Message( "OnFingerUp" );
	
	public event TBComponent.EventHandler<TBFingerUp> OnFingerUp;
	
	float timeHeldDown = 0;

	public float TimeHeldDown
	{
		get { return timeHeldDown; }
		private set { timeHeldDown = value; }
	}
	
	public bool RaiseFingerUp( int fingerIndex, Vector2 fingerPos, float timeHeldDown )
	{
		FingerIndex = fingerIndex;
		FingerPos = fingerPos;
		// Set before listeners run, so that handlers of OnFingerUp can read how long the finger
		// was held.
		TimeHeldDown = timeHeldDown;

		if( OnFingerUp != null )
			OnFingerUp(this);

		Send( message );
		
		return true;
	}
}

[AddComponentMenu( "FingerGestures/Toolbox/LongPress" )]
public class TBLongPress : TBComponent
{
	public TBComponent.Message message = new TBComponent.Message( "OnLongPress" );
	
	public event TBComponent.EventHandler<TBLongPress> OnLongPress;
		
	public bool RaiseLongPress( int fingerIndex, Vector2 fingerPos )
	{
		FingerIndex = fingerIndex;
		FingerPos = fingerPos;

		if( OnLongPress != null )
			OnLongPress(this);

		Send( message );
		
		return true;
	}
}

[AddComponentMenu( "FingerGestures/Toolbox/Tap" )]
public class TBTap : TBComponent
{
	public int tapCount = 1;

	public TBComponent.Message message = new TBComponent.Message( "OnTap" );
	
	public event TBComponent.EventHandler<TBTap> OnTap;

	public bool RaiseTap( int fingerIndex, Vector2 fingerPos, int tapCount )
	{
		// A tap whose count differs from the configured tapCount returns false with no event or
		// message; with tapCount 2, a single tap is ignored.
		if( tapCount != this.tapCount )
			return false;
		
		FingerIndex = fingerIndex;
		FingerPos = fingerPos;
		
		if( OnTap != null )
			OnTap(this);
		
		Send( message );
		
		return true;
	}
}
