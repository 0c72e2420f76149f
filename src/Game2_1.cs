/// <summary>
/// 关于薇恩游戏
/// </summary>
public class Game2_1 : BaseMiniGame
{
	public EgoDragSlide[] slides;
	/// <summary>
	/// Each entry is the CurrentStep that the slide at the same index must reach.
	/// </summary>
	public int[] answers = new int[]{1, 3, 2, 1};
	/// <summary>
	/// Chooses which CachePool list holds the slide values, so the two configurations keep separate
	/// saved data.
	/// </summary>
	public bool isTickBox = false;
	
	protected override void OnStart()
	{
		base.OnStart();
		foreach (EgoDragSlide slide in slides)
		{
			// Every slide change leads to CheckAnswer through this subscription.
			slide.OnChanged+=OnDragSlideChanged;
		}
	}
	protected override void OnReturnLastData()
	{
		base.OnReturnLastData();
		System.Collections.Generic.List<float>  data = null;
		if(isTickBox)
		{
			data = CachePool.data_GameTickBox;
		}
		else
		{
			data = CachePool.data_Game2_1;
		}
		// The saved data holds raw slide Values, not steps, applied by index; without saved data
		// the slides keep their scene values.
		if(data!=null)
		{
			int count = slides.Length;
			for (int i =0;i<count;i++)
			{
				EgoDragSlide slide = slides[i];
				slide.Value = data[i];
			}
		}
	}
	protected override void SaveLastData()
	{
		base.SaveLastData();
		if(isTickBox)
		{
			if(CachePool.data_GameTickBox==null)
			{
				CachePool.data_GameTickBox = new System.Collections.Generic.List<float>();
			}
			else
			{
				CachePool.data_GameTickBox.Clear();
			}
			
		}
		else
		{
			if(CachePool.data_Game2_1==null)
			{
				CachePool.data_Game2_1 = new System.Collections.Generic.List<float>();
			}
			else
			{
				CachePool.data_Game2_1.Clear();
			}
		}
		
		int count = slides.Length;
		for (int i =0;i<count;i++)
		{
			EgoDragSlide slide = slides[i];
			if(isTickBox)
			{
				// The same flag picks the list here as in the clear step above, so the values
				// always go into the list that was just prepared.
				CachePool.data_GameTickBox.Insert(i,slide.Value);
			}
			else
			{
				CachePool.data_Game2_1.Insert(i,slide.Value);
			}
			
		}
	}
	void OnDragSlideChanged()
	{
		CheckAnswer();
	}
	void CheckAnswer()
	{
		bool isRight = true;
		int count = slides.Length;
		for (int i=0;i<count;i++)
		{
			int answer =answers[i];
			EgoDragSlide slide = slides[i];
			if(slide.CurrentStep!=answer)
			{
				isRight = false;
				// The loop stops at the first slide that is off its step; only a full match
				// unlocks.
				break;
			}
		}

		if(isRight)
		{
			UnLock();
		}
	}
}
