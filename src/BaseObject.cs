/*
 * Base component that forwards Unity's Awake and Start to the overridable OnAwake and OnStart,
 * setting isStarted just before OnStart; Unity calls the virtual OnEnable and OnDisable itself.
 */
using UnityEngine;

public class BaseObject : MonoBehaviour {

    protected bool isStarted = false;

	void Awake () {

        this.OnAwake();
	
	}
	
	void Start () {

        isStarted = true;

        this.OnStart();
	
	}

	void Update () {

    
    }

    protected virtual void OnAwake()
    { }

    protected virtual void OnStart()
    {

    }

    protected virtual void OnEnable()
    {

    }

    protected virtual void OnDisable()
    {

    }

}
