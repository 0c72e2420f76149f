/*
 * Runs the hint window as a small step machine. Step 0 is the prop list, step 1 is an alert
 * offering a simple or full answer, step 2 shows the answer text, and step 3 shows the answer
 * image. The mode comes from the open parameters: 1, the default, means a prop hint, and anything
 * else means a game hint taken from GameHintWindow's static fields. Answers are paid for with tape
 * (2 for the simple answer, 3 for the full one), and each purchase is stored in UserData under a
 * key built from the current hint id. Every step change also sends an analytics event.
 */
using UnityEngine;

public class TVHintWindow : EgoScreen
{
    public GameObject propList;
    public GameObject alertObj;
    public GameObject answerObj1;
    public GameObject answerObj2;
    public SceneLabel answerLabel;
    public UITexture answerTexture;
    public UILabel tapeLabel;
    public GameObject backBtn;

    public UILabel simpleCostLabel;
    public UILabel fullCostLabel;
    public UILabel fullCostLabel2;
    public GameObject simplePayBtn;
    public GameObject simpleFreeBtn;
    public GameObject fullPayBtn;
    public GameObject fullFreeBtn;
    public GameObject fullPayBtn2;
    public GameObject fullFreeBtn2;

    private DialogId curAnswerDialog;
    private static System.Collections.Generic.Dictionary<string, int> ar;
    /// <summary>
    /// 1 means prop-hint mode; any other value means game-hint mode.
    /// </summary>
    private int hintType = 1;

    /// <summary>
    /// Holds the hint id. It serves as the purchase key suffix and as the answer image name, so it
    /// must be set before purchases are checked.
    /// </summary>
    private string curTextureName = string.Empty;

    #region implemented abstract members of EgoScreen

    /// <summary>
    /// The label is refreshed right away and then again on every tape change while the window is
    /// showing.
    /// </summary>
    protected override void ShowIng()
    {
        base.ShowIng();
        UserData.On_TapeChangedHandle += UpdateTapCount;
        UpdateTapCount();
    }

    /// <summary>
    /// Closing removes the tape listener and always sends the exit analytics event.
    /// </summary>
    protected override void Closing()
    {
        base.Closing();

        UserData.On_TapeChangedHandle -= UpdateTapCount;

        SendExitEvent();
    }

    protected override void UpdateByParams(params object[] arg)
    {
        base.UpdateByParams(arg);

        hintType = 1;
        if (arg.Length > 0)
        {
            // The first argument must be a boxed int; the cast throws for any other type.
            hintType = (int)arg[0];
        }

        // Prop hints start at the list, and game hints go straight to the alert for the current
        // game's hint.
        if (IsPropHint)
        {
            ShowStep(0);
        }
        else
        {
            ShowAlert(GameHintWindow.gameHintTextId, GameHintWindow.curLevel);
        }
    }

    #endregion

    private void UpdateTapCount()
    {
        tapeLabel.text = "x" + UserData.TotalTapeCount;
    }

    /// <summary>
    /// Back works only in prop-hint mode, where it returns to the list and counts as an exit. In
    /// game-hint mode the back button is hidden in ShowStep.
    /// </summary>
    public void ClickBackBtn()
    {
        if (IsPropHint)
        {
            ShowStep(0);
            SendExitEvent();
        }
    }

    /// <summary>
    /// When UseTape fails, the shop opens instead; on success the purchase is recorded before
    /// showing, so ShowSimpleAnswer passes its check.
    /// </summary>
    public void BuySimpleAnswer()
    {
        if (UserData.UseTape(SimpleTapePrice))
        {
            SetBounght(true);
            ShowSimpleAnswer();
        }
        else
        {
            BuyBtnHandle();
        }
    }

    /// <summary>
    /// Shows the answer only when the purchase record exists, so an answer already bought can be
    /// opened again without paying.
    /// </summary>
    public void ShowSimpleAnswer()
    {
        if (HasBoughtSimple)
        {
            ShowStep(2);
        }
    }

    /// <summary>
    /// Buying the full answer records only the full product; the simple answer stays unbought.
    /// </summary>
    public void BuyFullAnswer()
    {
        if (UserData.UseTape(FullTapePrice))
        {
            SetBounght(false);
            ShowFullAnswer();
        }
        else
        {
            BuyBtnHandle();
        }
    }

    public void ShowFullAnswer()
    {
        if (HasBoughtFull)
        {
            ShowStep(3);
        }
    }

    public void BuyBtnHandle()
    {
        GUIControl.OpenWindow(WindowState.Shop);
    }

    /// <summary>
    /// Ids 9990 and 9991 map to their own dialogs. 9992 uses its own dialog but the image name
    /// "1022". Any other id is parsed as a PropId, passed through HintWindow.CheckPackage, and its
    /// numeric value becomes the image name.
    /// </summary>
    private void ShowHint(string hId)
    {
        switch (hId)
        {
                case "9990":
                ShowAlert(DialogId.prop_Hint9990, hId);
                break;
            case "9991":
                ShowAlert(DialogId.prop_Hint9991, hId);
                break;
            case "9992":
                ShowAlert(DialogId.prop_Hint9992, "1022");
                break;
            default:
                // Enum.Parse throws for an id that is neither a PropId name nor a number.
                PropId propId = (PropId)System.Enum.Parse(typeof(PropId), hId);
                propId = HintWindow.CheckPackage(propId);
                ShowAlert(ConfigManager.GetPropHint(propId),((int)propId).ToString());
                break;
        }
    }

    private void ShowAlert(DialogId textId, string hintId)
    {
        curAnswerDialog = textId;
        curTextureName = hintId;
        ShowStep(1);
    }

    /// <summary>
    /// The four panels are exclusive: exactly one of propList, alertObj, answerObj1 and answerObj2
    /// is active for steps 0 to 3. Any other step hides all of them.
    /// </summary>
    private void ShowStep(int step)
    {
        propList.SetActive(step == 0);

        alertObj.SetActive(step == 1);
        answerObj1.SetActive(step == 2);
        answerObj2.SetActive(step == 3);

        if (IsPropHint) {
            backBtn.SetActive(step > 0);
        } else {
            backBtn.SetActive(false);
        }

        if (step == 1)
        {
            EgoCountly.SendEvent("jinrumiti", CountlyValue);
        }
        else if (step == 2)
        {
            EgoCountly.SendEvent("qingweidaan", CountlyValue);
        }
        else if (step == 3)
        {
            EgoCountly.SendEvent("mitidaan", CountlyValue);
        }

        // Reaching either answer step reports the helper achievement at 100.
        if (step == 2 || step == 3)
        {
            AchievementManager.GetInstance().ReportProgress(AchievementId.helper, 100, false);
        }
        bool bouughtSimple = HasBoughtSimple;
        bool bouughtFull = HasBoughtFull;

        // The alert shows both prices, and each answer gets either its pay button or its free
        // button depending on whether it is already bought.
        if (step == 1)
        {
            ChangeCostValue(simpleCostLabel, SimpleTapePrice, DialogId.simpleAnswerCostAlert);
            ChangeCostValue(fullCostLabel, FullTapePrice, DialogId.fullAnswerCostAlert);

            simplePayBtn.SetActive(bouughtSimple == false);
            simpleFreeBtn.SetActive(bouughtSimple == true);

            fullPayBtn.SetActive(bouughtFull == false);
            fullFreeBtn.SetActive(bouughtFull == true);
        }
        else if (step == 2)
        {
            // The simple-answer step also offers the upgrade to the full answer with its own price
            // and buttons.
            answerLabel.ChangeDialog(curAnswerDialog);
            ChangeCostValue(fullCostLabel2, FullTapePrice, DialogId.fullAnswerCostAlert);
            fullPayBtn2.SetActive(bouughtFull == false);
            fullFreeBtn2.SetActive(bouughtFull == true);
        }
        else if (step == 3)
        {
            // Example: a prop hint with curTextureName "9991" loads the icon "propHint/9991".
            string path = IsPropHint ? "propHint/" : "gameHint/";
            answerTexture.mainTexture = ConfigManager.GetIcon<Texture2D>(path + curTextureName);
            answerTexture.MakePixelPerfect();
        }
    }

    private void ChangeCostValue(UILabel label, int price, DialogId costDialog)
    {
        string textValue = string.Empty;
        textValue = ConfigManager.GetDialogText(costDialog);
        // The dialog text is used as a format string, so a "{0}" in it becomes the price, e.g.
        // "2".
        textValue = string.Format(textValue, price.ToString());

        label.text = textValue;
    }

    private void SendExitEvent()
    {
        EgoCountly.SendEvent("tuichumiti", CountlyValue);
    }
    #region properties

    private bool IsPropHint
    {
        get { return hintType == 1; }
    }

    private bool HasBoughtSimple
    {
        get { return HasBounght(true); }
    }

    private bool HasBoughtFull
    {
        get { return HasBounght(false); }
    }

    private bool HasBounght(bool simpleAnswer)
    {
        string boughtKey = this.GetProductKey(simpleAnswer);
        return UserData.HasBoughtProduct(boughtKey);
    }

    private void SetBounght(bool simpleAnswer)
    {
        string boughtKey = this.GetProductKey(simpleAnswer);
        UserData.SetProductBought(boughtKey, true);
    }

    /// <summary>
    /// Example: curTextureName "9991" gives "simple-9991" and "full-9991", so each hint id is
    /// bought separately.
    /// </summary>
    private string GetProductKey(bool simpleAnswer)
    {
        string key = (simpleAnswer ? "simple-" : "full-") + this.curTextureName;
        return key;
    }

    private int SimpleTapePrice {
        get { return 2; }
    }

    private int FullTapePrice
    {
        get { return 3; }
    }

    /// <summary>
    /// Combines the mode with the numeric dialog id, e.g. "PropHint" followed by the value of
    /// curAnswerDialog.
    /// </summary>
    private string CountlyValue {
        get {
            return (IsPropHint?"PropHint":"GameHint") + ((int)curAnswerDialog);
        }
    }
    #endregion
}
