/*
 * Carousel for the player's props: it mirrors UserData's prop list, shows one prop's icon and name
 * at a time, and uses a background toggle to select that prop. While enabled it listens to
 * UserData's prop, data and unselect events, rebuilding the list and redisplaying on each one.
 * ShowBy wraps the index, ChangeTexture applies the shown prop, and the name label fades out after
 * propNameStayTime.
 */
using UnityEngine;

public class PropUI : BaseObject
{
    public UIWidget widget;
    public UITexture texture;
    public PlayUITweens playTween;
    public UIToggle bgToggle;

    public AudioClip selectAudio;
    public AudioClip unSelectAudio;
    public AudioClip changePropAudio;
    
    public UIButton leftBtn;
    public UIButton rightBtn;
    public UIButton bgBtn;

    public DragToUseItem useItem;

    public SceneLabel propNameLabel;
    public UIPlayTween propNameTween;

    PropId[] propList;
    int index;

    public float propNameStayTime = 2;
    protected override void OnStart()
    {
        base.OnStart();
        useItem.GetComponent<Collider>().enabled = false;

        CloseName();
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        UserData.On_PropChanged += OnPropChanged;
        UserData.On_UserDataChanged += OnDataChanged;
        UserData.On_UnSelectPropHandle += CleanSelectedProp;
        // Refreshes at once, so propList is filled before any ShowBy reads it and the view catches
        // up with changes made while disabled.
        OnDataChanged();
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        UserData.On_PropChanged -= OnPropChanged;
        UserData.On_UserDataChanged -= OnDataChanged;
        UserData.On_UnSelectPropHandle -= CleanSelectedProp;
    }

    void OnPropChanged(PropId propId, int oldCount, int newCount)
    {
        UpdatePropList();

        int newIndex = System.Array.IndexOf(propList, propId);

        // If the changed prop is no longer owned, the current position is kept, and ShowBy wraps
        // it if the list shrank.
        if (newIndex == -1)
        {
            newIndex = index;
        }

        ShowBy(newIndex);
    }

    void OnDataChanged()
    {
        UpdatePropList();

        ShowBy(index);
    }

    void UpdatePropList()
    {
        propList = UserData.GetPropList(true);
        UpdateBtnStates();
    }
	
    private PropId curPropId;
    public void SelectedChange()
    {
        bool value = bgToggle.value;
        // For PROP_STRONG the toggle component is disabled and no name is shown; other props show
        // their name when selected.
        if (curPropId == PropId.PROP_STRONG)
        {
            bgToggle.enabled = false;
        }
        else
        {
            if (value)
            {
                ShowName(curPropId);
            }
        }
        EgoTool.PlayAudio(value ? selectAudio : unSelectAudio);
        UserData.SelectProp(value ? curPropId : PropId.PROP_NONE);
    }

    public void SelectProp()
    {
        bgToggle.value = true;
    }

    void CleanSelectedProp()
    {
        bgToggle.value = false;
    }


    public void MoveLeft()
    {
        ShowBy(index - 1);
        EgoTool.PlayAudio(changePropAudio);
    }

    public void MoveRight()
    {
        ShowBy(index + 1);
        EgoTool.PlayAudio(changePropAudio);
    }

    void ShowBy(int n)
    {
        index = n;
        if (propList.Length > 0)
        {
            // Wraps one step only: any index past the end goes to 0 and any negative index to the
            // last; with 3 props, MoveRight from 2 gives 0 and MoveLeft from 0 gives 2.
            if (index > propList.Length - 1)
            {
                index = 0;
            }
            else if (index < 0)
            {
                index = propList.Length - 1;
            }
            ChangeTexture(propList[index]);
        }
        else
        {
            // force reapplies the empty state even when PROP_NONE is already current.
            ChangeTexture(PropId.PROP_NONE,true);
        }
    }
    void ChangeTexture(PropId propId)
    {
        ChangeTexture(propId, false);
    }

    void UpdateBtnStates()
    {
        // The arrows need at least two props to switch between.
        if (propList.Length > 1)
        {
            leftBtn.isEnabled = true;
            rightBtn.isEnabled = true;
        }
        else
        {
            leftBtn.isEnabled = false;
            rightBtn.isEnabled = false;
        }
    }

    void ShowName(PropId propId)
    {
        if(propId.Equals(PropId.PROP_NONE))
        {
            CloseName();
        }
        else
        {
            CloseName();
            propNameLabel.ChangeDialog(ConfigManager.GetPropName(propId));
            propNameTween.Play(true);
            // CloseName cancels this pending fade, so a quick name change restarts the stay time
            // instead of hiding the new name early.
            Invoke("TweenCloseName",propNameStayTime);
        }
    }

    void TweenCloseName()
    {
        propNameTween.Play(false);
    }

    void CloseName()
    {
        CancelInvoke("TweenCloseName");
        propNameTween.gameObject.SetActive(false);
    }

    void ChangeTexture(PropId propId, bool force)
    {
        if (curPropId == propId && !force)
            return;
        curPropId = propId;

        ShowName(propId);

        useItem.propId = curPropId;

        // Showing a different prop drops any selection made on the previous one.
        UserData.CleanSelectProp();

        if (propId.Equals(PropId.PROP_NONE))
        {
            texture.mainTexture = null;  
            bgBtn.isEnabled = false;
            widget.alpha = 0;
        }
        else
        {
            widget.alpha = 1;
            bgBtn.isEnabled = true;
            bgToggle.enabled = true;
            texture.mainTexture = ConfigManager.GetPropUIIcon<Texture2D>(propId);
            // Falls back to the general prop icon when no UI-specific icon exists.
            if(texture.mainTexture == null)
            {
                texture.mainTexture = ConfigManager.GetPropIcon<Texture2D>(propId);
            }
            texture.MakePixelPerfect();
            playTween.PlayTweens();
        }
    }
}
