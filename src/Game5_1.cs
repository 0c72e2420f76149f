/*
 * Laser puzzle. Two beams start at greenPoint and redPoint heading right, bounce off colliders in
 * checkLayer, and succeed when they reach something in endLayer. Every rotation change clears the
 * segment list, recasts both beams, draws all collected segments at once and then lights one lamp:
 * 0 for the first beam, 1 for the second, and 2 with an unlock when both arrive. state holds the
 * arrived beams as bit flags and is reset before each recast.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 威恩小游戏1
/// </summary>
public class Game5_1 : BaseMiniGame
{
	private const int NONE_STATE = 0;
	private const int LINE_ONE = 1;
	private const int LINE_TWO = 2;
	public Transform greenPoint;
	public Transform redPoint;
	public LayerMask checkLayer;
	public LayerMask endLayer;
	public GameObject[] lights;
	public AudioClip lightClip;

	public DrawLine drawLine;

	private int state = NONE_STATE;
	private ArrayList linePoints;

	protected override void OnStart()
	{
		base.OnStart();
		linePoints = new ArrayList();
		Reshoot();
	}
	void OnRotationChanged()
	{
		Reshoot();
	}
	void Reshoot()
	{
		CleanLine();
		state = NONE_STATE;
		Shoot(greenPoint.position,Vector2.right,LINE_ONE);
		Shoot(redPoint.position,Vector2.right,LINE_TWO);

		drawLine.DrawByPoints((DrawLineVO[])linePoints.ToArray(typeof(DrawLineVO)));

		UpdateState();
	}
	void UpdateState()
	{
		bool isFinished = true;
		// With neither beam arriving, index stays -1 and OpenLight turns every lamp off.
		int index = -1;
		if(EgoTool.BitCheck(state,LINE_ONE))
		{
			index = 0;
		}
		else
		{
			isFinished = false;
		}
		if(EgoTool.BitCheck(state,LINE_TWO))
		{
			index = 1;
		}
		else
		{
			isFinished = false;
		}

		if(isFinished)
		{
			index = 2;
			UnLock();
		}
		OpenLight(index);
	}
	/// <summary>
	/// Opens the light.
	/// </summary>
	/// <param name="index">Index. 0 blue 1pink 2white</param>
	void OpenLight(int index)
	{
		int lightCount = lights.Length;
		for (int i=0;i<lightCount;i++)
		{
			GameObject light = lights[i];
			if(light==null)
				continue;

			bool isActive = index==i;
			// The sound plays only when a lamp goes from off to on, not on every recheck.
			if(isActive&&!light.activeSelf)
			{
				EgoTool.PlayAudio(lightClip);
			}
			light.SetActive(isActive);
		}
	}
	/// <summary>
	/// Shoot laser from specify position.
	/// </summary>
	/// <param name="pos">Position.</param>
	void Shoot(Vector2 pos,Vector2 dir,int type)
	{
		// Starting just past the origin keeps the cast from hitting the surface the beam is
		// leaving.
		Vector2 laserStartPos = pos+dir.normalized*0.01f;
		Vector2 laserEndPos = pos+dir*10;
		RaycastHit2D hit = Physics2D.Linecast(laserStartPos,laserEndPos,checkLayer);
		if(hit.collider!=null)
		{
			Vector2 nextPos = hit.point;
			// A hit at the start point adds no segment and ends this branch.
			if(pos.Equals(nextPos))
			{
				return;
			}
			
			Vector3 nextNormal = hit.normal;
			Vector3 nextPos2 = hit.point;
			Vector3.OrthoNormalize(ref nextNormal,ref nextPos2);
			
			DrawLine(pos,hit.point,type);
			
			Vector3 reDir = dir;
			Vector3 normal = nextNormal;
			Vector3.OrthoNormalize(ref reDir,ref normal);
			Vector3 newDir = Vector3.Scale (normal, nextNormal);
			// Each hit splits the beam into two recursive casts, one along newDir and one opposite
			// it, and each adds its own segments.
			Shoot(hit.point,newDir,type);
			Shoot(hit.point,-newDir,type);
		}
		else
		{
			// With no checkLayer collider within ten times dir, the free segment is tested against
			// endLayer; reaching it marks this beam as arrived.
			CheckEnd(pos,laserEndPos,type);
		}
	}
	void CheckEnd(Vector3 startPos,Vector3 endPos,int type)
	{
		RaycastHit2D hit = Physics2D.Linecast(startPos,endPos,endLayer);
		
		if(hit.collider!=null)
		{			
			DrawLine(startPos,hit.point,type);
			FinishShoot(type);
		}
		else
		{
			DrawLine(startPos,endPos,type);
		}
	}
	void FinishShoot(int type)
	{
		state = EgoTool.BitAdd(state,type);
	}
	void DrawLine(Vector3 startPos,Vector3 endPos,int type)
	{
		Color color;
		switch(type)
		{
		case LINE_ONE:
			color = Color.green;
			break;
		case LINE_TWO:
			color = Color.red;
			break;
		default:
			color = Color.white;
			break;
		}

		DrawLineVO vo;
		vo.from = startPos;
		vo.to = endPos;
		vo.color = color;

		// Segments are only buffered here; Reshoot draws them together after both beams are cast.
		linePoints.Add(vo);
	}
	void CleanLine()
	{
		linePoints.Clear();
		drawLine.Clean();
	}
}
