/*
 * Keeps the pieces of a grid puzzle. On awake it fills a fixed start pattern and a target pattern,
 * then spawns one piece for each occupied start cell. Callers can rotate any 2×2 block of pieces
 * and check whether the target is met. A piece's own index is the only record of where it sits, so
 * every lookup scans the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChessmanList :  BaseObject {
	//地形
	public BaseTerrain terrain;

	public GameObject itemPrefab;
	private bool[,] states;

	private bool[,] answers;

	private List<ChessmanItem> itemList=new List<ChessmanItem>();

	protected override void OnAwake(){
		base.OnAwake();
		// The fixed cells below reach index 4, so the terrain must be at least 5×5.
		states=new bool[terrain.hCount,terrain.vCount];
		answers=new bool[terrain.hCount,terrain.vCount];

		states[0,0]=true;
		states[4,0]=true;
		states[1,1]=true;
		states[3,1]=true;
		states[2,2]=true;
		states[1,3]=true;
		states[3,3]=true;
		states[0,4]=true;
		states[4,4]=true;

		answers[2,0]=true;
		answers[2,1]=true;
		answers[0,2]=true;
		answers[1,2]=true;
		answers[2,2]=true;
		answers[3,2]=true;
		answers[4,2]=true;
		answers[2,3]=true;
		answers[2,4]=true;

		OnCreatList();
	}

	private void OnCreatList(){
		EgoTool.CleanChildren(transform);

		int hCount=terrain.hCount;
		int vCount=terrain.vCount;

		for (int i = 0; i < hCount; i++) {
			for (int j = 0; j < vCount; j++) {
				bool bHas=states[i,j];
				if(bHas){
					CreatItem(i,j);
				}
			}
		}
	}

	private void CreatItem(int i,int j){
		GameObject obj=EgoTool.Instance(itemPrefab,transform);
		// The name puts j before i, the reverse of the order passed to MoveTo.
		obj.name=j.ToString()+","+i.ToString();

		ChessmanItem item=obj.GetComponent<ChessmanItem>();
		item.MoveTo(i,j,terrain,false);
		itemList.Add(item);
	}

	public void RotateFrom(EgoPoint2 from){
		EgoPoint2 to1=new EgoPoint2(from.a+1,from.b);
		EgoPoint2 to2=new EgoPoint2(from.a,from.b+1);
		EgoPoint2 to3=new EgoPoint2(from.a+1,from.b+1);

		// All four pieces are fetched before any moves, so a piece moved into an occupied cell is
		// never found a second time. Empty cells give null, and UpdateTo skips them. For example,
		// with from=(1,1): (1,1) goes to (2,1), (2,1) to (2,2), (2,2) to (1,2), and (1,2) to
		// (1,1).
		ChessmanItem item0=GetItemByIndex(from);
		ChessmanItem item1=GetItemByIndex(to1);
		ChessmanItem item2=GetItemByIndex(to2);
		ChessmanItem item3=GetItemByIndex(to3);

		UpdateTo(item0,to1);
		UpdateTo(item1,to3);
		UpdateTo(item2,from);
		UpdateTo(item3,to2);

	}

	public bool CheckAnswer(){
		int vCount=terrain.vCount;
		int hCount=terrain.hCount;
		for (int i = 0; i < hCount; i++) {
			for (int j = 0; j < vCount; j++) {
				bool bHas=answers[i,j];
				ChessmanItem item=GetItemByIndex(new EgoPoint2(i,j));
				// Only target cells are tested, so pieces on other cells do not fail the answer.
				if(bHas&&item==null){
					//答案没对上
					return false;
				}
			}
		}
		return true;
	}



	public void UpdateTo(ChessmanItem item,EgoPoint2 to){
		UpdateTo(item,to,true);
	}

	public void UpdateTo(ChessmanItem item,EgoPoint2 to,bool byEffect){
		if(item){
			item.MoveTo(to,terrain,byEffect);
		}
	}

	public ChessmanItem GetItemByIndex(EgoPoint2 index){
		foreach(ChessmanItem item in itemList){
			if(item.index.Equals(index)){
				return item;
			}
		}
		// Null means no piece holds that index.
		return null;
	}

	public List<ChessmanItem> ItemList{
		get{return itemList;}
	}
}
