/*
 * Rotation puzzle on a BaseTerrain grid: a frame covering a 2x2 block of cells follows the
 * player's drag, and pressing inside the frame asks quetzalList to rotate the pieces it covers,
 * then checks for a solution 0.1 s later and unlocks the game. Piece indices and the frame
 * position are kept in CachePool between visits: pieces are restored without animation during
 * Start, the frame afterwards, and pieces saved when the object is disabled.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChessmanGame : BaseMiniGame {
	
	public BaseTerrain terrain;
	public ChessmanList quetzalList;
	public Transform frame;
	public AudioClip moveAudio;
	EgoPoint2 frameIndex;
	protected override void OnStart ()
	{
		base.OnStart ();
		
		MoveFrameTo(CachePool.data_Game21_1_frame);
	}
	
	protected override void SaveLastData ()
	{
		base.SaveLastData ();
		if (CachePool.data_Game21_1 == null) {
			CachePool.data_Game21_1 = new List<EgoPoint2>();
		}
		CachePool.data_Game21_1.Clear();
		List<ChessmanItem> list = quetzalList.ItemList;
		for (int i = 0, length = list.Count; i < length; i++) {
			CachePool.data_Game21_1.Insert(i, list[i].index);
		}
	}
	
	protected override void OnReturnLastData ()
	{
		base.OnReturnLastData ();
		if (CachePool.data_Game21_1 != null) {
			List<ChessmanItem> list = quetzalList.ItemList;
			for (int i = 0, length = list.Count; i < length; i++) {
				quetzalList.UpdateTo(list[i], CachePool.data_Game21_1[i], false);
			}
		}
	}
	
	private void OnQuetzalDragDown (EgoPoint2 ratio)
	{
		EgoPoint2 index = GetIndex(ratio);
		// k and m are the press's offset from the frame's top-left cell; 0 or 1 on both axes means
		// the press is inside the frame. For example frame (1,1) and press (2,1) give k=1, m=0, so
		// it rotates.
		int k = (int) (index.a - frameIndex.a);
		int m = (int) (index.b - frameIndex.b);
		
		if (k >= 0 && k <= 1 && m >= 0 && m <= 1) {
			RotateByIndex(frameIndex);
		} else {
			MoveFrameTo(index);
		}
	}
	
	private void OnQuetzalDragMove (QuetzaLParam param)
	{
		EgoPoint2 index = GetIndex(param.ratio);
		MoveFrameTo(index);
	}
	
	private void Rotate (EgoPoint2 ratio)
	{
		EgoPoint2 index = GetIndex(ratio);
		RotateByIndex(index);
	}
	
	private void RotateByIndex (EgoPoint2 index)
	{
		index = FixIndex(index);
		
		quetzalList.RotateFrom(index);
		EgoTool.PlayAudio(moveAudio);
		
		// Cancelling first means quick successive rotations lead to a single check after the last
		// one.
		CancelInvoke("CheckAnswer");
		Invoke("CheckAnswer", 0.1f);
	}
	
	private void CheckAnswer ()
	{
		if (quetzalList.CheckAnswer()) {
			UnLock ();
		}
	}
	
	private void MoveFrameTo (EgoPoint2 index)
	{
		CachePool.data_Game21_1_frame = index;
		index = FixIndex(index);
		
		if (index.a > terrain.hCount - 2) {
			index.a = terrain.hCount - 2;
		}
		if (index.b > terrain.vCount - 2) {
			index.b = terrain.vCount - 2;
		}
		frameIndex = index;
		
		MoveFrameTo((Vector3) GetPos(index));
	}
	
	private EgoPoint2 FixIndex (EgoPoint2 index)
	{
		if (index.a > terrain.hCount - 2) {
			index.a = terrain.hCount - 2;
		}
		if (index.b > terrain.vCount - 2) {
			index.b = terrain.vCount - 2;
		}
		return index;
	}
	
	private void MoveFrameTo (Vector3 pos)
	{
		frame.transform.position = pos;
	}
	
	private Vector2 GetPos (EgoPoint2 index)
	{
		return terrain.GetPosByIndex((int) index.a, (int) index.b);
	}
	
	private EgoPoint2 GetIndex (EgoPoint2 ratio)
	{
		return terrain.GetIndexFromRatio(ratio);
	}
}
