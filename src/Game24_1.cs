/*
 * Drives a paged diary. OnStart shows the first page, and NextPage and PrePage move one step only
 * when FlipEnable allows it. Each page exit and entry is reported through EgoCountly with
 * one-based page numbers. curIndex is the shared cursor: ShowPage sets it and plays the page tween
 * forward, while PageReadyOpen plays the current page backward and hides both arrows until
 * PageOpened restores them through UpdateBtnState. Disabling the object reports the open page as
 * exited.
 */
using UnityEngine;

/// <summary>
/// Diary page logic
/// </summary>
public class Game24_1 : BaseObject 
{
	public GameObject leftBtn;

	public GameObject rightBtn;

	public GameObject[] pages;

	public UIPlayTween bookOtherTween;

	private int curIndex=0;

	protected override void OnStart()
	{
		base.OnStart();

		ShowPage(curIndex);
		// An oldPage of -1 means no page is being left, so only the enter event is sent.
		SendDiaryEvent(-1,curIndex);

		UpdateBtnState();
	}
	void NextPage()
	{
		if(!FlipEnable(true))
			return;

		int next = curIndex+1;
		SendDiaryEvent(curIndex,next);
		ShowPage(next);
		PageOpened();
	}
	void PrePage()
	{
		if(!FlipEnable(false))
			return;

		int next = curIndex-1;
		SendDiaryEvent(curIndex,next);
		ShowPage(next);
		PageOpened();
	}

	protected override void OnDisable()
	{
		base.OnDisable();

		SendDiaryEvent(curIndex,-1);
	}
	void SendDiaryEvent(int oldPage,int newPage)
	{
		string eventName = "riji";

		if(oldPage!=-1)
		{
			// Pages are reported one-based, so index 0 is sent as "1", together with the current
			// playing type.
			EgoCountly.ExitScene(eventName,new string[]{(oldPage+1).ToString(),UserData.CurPlayingType.ToString()});
		}

		if(newPage!=-1)
		{
			EgoCountly.EnterScene(eventName,new string[]{(newPage+1).ToString(),UserData.CurPlayingType.ToString()});
		}
	}
	void PageReadyOpen()
	{
		ShowPageEffect(curIndex,false);
		leftBtn.SetActive(false);
		rightBtn.SetActive(false);
	}
	void PageOpened()
	{
		UpdateBtnState();
	}
	void UpdateBtnState()
	{
		leftBtn.SetActive(FlipEnable(false));
		rightBtn.SetActive(FlipEnable(true));
	}
	bool FlipEnable(bool forward)
	{
		// Forward is allowed only below the last index; with 5 pages, a flip from index 3 to 4 is
		// the last one permitted.
		if(forward)
			return curIndex<PageCount-1;
		else
			return curIndex>0;
	}
	void ShowPageEffect(int index,bool foward)
	{
		// Index 19 takes a separate path and plays bookOtherTween instead of a per-page tween.
		bool isLast = index == 19;

		if(isLast)
		{
			bookOtherTween.Play(foward);
			return;
		}

		GameObject obj = pages[index];
		UIPlayTween pt = obj.GetComponent<UIPlayTween>();
		// The page tween and the child fades are created the first time a page is shown;
		// TweenAlpha components that already exist keep their own settings.
		if(pt==null)
		{
			pt = obj.AddComponent<UIPlayTween>();
		}
		pt.resetIfDisabled = false;
		// A reverse play disables the page afterwards, and playing on a disabled page enables it
		// first.
		pt.disableWhenFinished = AnimationOrTween.DisableCondition.DisableAfterReverse;
		pt.ifDisabledOnPlay = AnimationOrTween.EnableCondition.EnableThenPlay;
		pt.includeChildren = true;
		
		int childCount = obj.transform.childCount;
		for (int i=0;i<childCount;i++)
		{
			Transform child = obj.transform.GetChild(i);
			TweenAlpha ta = child.GetComponent<TweenAlpha>();
			if(ta==null)
			{
				ta = child.gameObject.AddComponent<TweenAlpha>();
				ta.duration = 0.2f;
				ta.from = 0;
				ta.to = 1;
				ta.ignoreTimeScale = false;
			}
		}
		pt.Play(foward);
	}
	void ShowPage(int index)
	{
		// With no pages, nothing is shown and curIndex is left unchanged.
		if(PageCount==0)
			return;

		curIndex = index;
		pages[index].SetActive(true);
		ShowPageEffect(index,true);
	}
	int PageCount
	{
		get
		{
			return pages.Length;
		}
	}
}
