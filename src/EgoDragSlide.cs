/*
 * Slider with discrete steps: the handle lies on the segment from startPoint (step 0) to endPoint
 * (step stepCount - 1). Value is the handle's place on that segment, 0 to 1, and CurrentStep the
 * nearest step. The player drags the handle along the segment (a drag that starts on this object's
 * collider) and on release it snaps to the nearest step; a tap moves it to the step nearest the
 * tap. Either raises OnChanged when the step changed. Setting Value from code (restoring a saved
 * position) only moves the handle and raises nothing.
 */
using UnityEngine;

/// <summary>
/// 分段拖动条
/// </summary>
public class EgoDragSlide : EgoDragArea {

	public Transform handle; //拖动的滑块
	public Transform startPoint; //第0段的位置
	public Transform endPoint; //最后一段的位置
	public int stepCount = 4; //段数
	public AudioClip dragSnd;

	/// <summary>
	/// 玩家拖动改变了段数
	/// </summary>
	public event System.Action OnChanged;

	private float value = 0; //0~1
	private int dragStartStep = -1;

	public float Value
	{
		get { return value; }
		set
		{
			this.value = Mathf.Clamp01(value);
			UpdateHandle();
		}
	}

	public int CurrentStep
	{
		get { return StepOf(value); }
	}

	protected override void OnStart()
	{
		base.OnStart();
		UpdateHandle();
	}

	/**************************** Touch *******************************/
	#region Touch

	protected override void OnEgoDragBegin(Vector2 fingerPos, Vector2 startPos)
	{
		base.OnEgoDragBegin(fingerPos, startPos);
		dragStartStep = CurrentStep;
		MoveToRatio(GetRatioOnTrack(GetWorldPos(fingerPos)));
	}

	protected override void OnEgoDragMove(Vector2 fingerPos, Vector2 delta)
	{
		base.OnEgoDragMove(fingerPos, delta);
		MoveToRatio(GetRatioOnTrack(GetWorldPos(fingerPos)));
	}

	protected override void OnEgoDragEnd(Vector2 fingerPos)
	{
		base.OnEgoDragEnd(fingerPos);
		int lastStep = dragStartStep;
		dragStartStep = -1;
		SnapTo(CurrentStep, lastStep);
	}

	protected override void OnTapClick(Vector2 fingerPos, int tapCount)
	{
		base.OnTapClick(fingerPos, tapCount);
		int lastStep = CurrentStep;
		SnapTo(StepOf(GetRatioOnTrack(GetWorldPos(fingerPos))), lastStep);
	}

	#endregion

	/**************************** Privates *******************************/
	#region Privates

	private void SnapTo(int step, int lastStep)
	{
		MoveToRatio(StepToRatio(step));
		if (step != lastStep)
		{
			EgoTool.PlayAudio(dragSnd);
			if (OnChanged != null)
			{
				OnChanged();
			}
		}
	}

	private void MoveToRatio(float ratio)
	{
		value = Mathf.Clamp01(ratio);
		UpdateHandle();
	}

	private int StepOf(float ratio)
	{
		if (stepCount <= 1)
		{
			return 0;
		}
		return Mathf.RoundToInt(Mathf.Clamp01(ratio) * (stepCount - 1));
	}

	private float StepToRatio(int step)
	{
		if (stepCount <= 1)
		{
			return 0;
		}
		return (float)step / (stepCount - 1);
	}

	/// <summary>
	/// 世界坐标投影到滑轨上的比例
	/// </summary>
	private float GetRatioOnTrack(Vector2 worldPos)
	{
		if (startPoint == null || endPoint == null)
		{
			return value;
		}
		Vector3 s = startPoint.position;
		Vector3 e = endPoint.position;
		float dx = e.x - s.x;
		float dy = e.y - s.y;
		float len = dx * dx + dy * dy;
		if (len <= 0)
		{
			return 0;
		}
		return Mathf.Clamp01(((worldPos.x - s.x) * dx + (worldPos.y - s.y) * dy) / len);
	}

	private void UpdateHandle()
	{
		if (handle == null || startPoint == null || endPoint == null)
		{
			return;
		}
		Vector3 pos = Vector3.Lerp(startPoint.position, endPoint.position, value);
		pos.z = handle.position.z;
		handle.position = pos;
	}

	#endregion
}
