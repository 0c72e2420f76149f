/*
 * Main menu panel: on each enable, Continue is active only if saved data exists; New Game asks for
 * confirmation over existing data and otherwise opens the instructions.
 */
using UnityEngine;

public class MainUI : BaseObject
{
    public UIButton continueBtn;
    public WindowControll newGameCtl;
    public SceneControll instrutionCtl;
    protected override void OnEnable()
    {
        base.OnEnable();
        UpdateBtnState();
    }

    void UpdateBtnState()
    {
        continueBtn.isEnabled = UserData.HasData;
    }

    public void NewGame()
    {
        if (UserData.HasData)
        {
            newGameCtl.Show();
        }
        else
        {
            instrutionCtl.OnClick();
        }
    }

}
