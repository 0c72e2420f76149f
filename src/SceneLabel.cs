/*
 * Label bound to a DialogId: it reloads the dialog text on start, on enable, and on every language
 * change while enabled; an id of DialogId.none leaves the current text alone.
 */
using UnityEngine;

public class SceneLabel : BaseObject 
{
    public DialogId dialogId;
    public UILabel label;

    protected override void OnStart()
    {
        base.OnStart();
        UpdateLanguage();
    }

    //处理界面语言的英中切换
    protected override void OnEnable()
    {
        base.OnEnable();
        ConfigManager.On_LanguageChanged += OnLanguageChanged;
        UpdateLanguage();
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        ConfigManager.On_LanguageChanged -= OnLanguageChanged;
    }
    
    void OnLanguageChanged()
    {
        UpdateLanguage();
    }
    
    void UpdateLanguage()
    {
        if (dialogId.Equals(DialogId.none))
            return;
        ChangeText(ConfigManager.GetDialogConfig(dialogId).dialog);
    }

    public void ChangeDialog(DialogId id)
    {
        dialogId = id;
        UpdateLanguage();
    }
   
    /// <summary>
    /// Does not change dialogId, so a later language change overwrites this text unless the id is
    /// none.
    /// </summary>
    public void ChangeText(string text)
    {
        label.text = text;
    }

    public string CurrentText
    {
        get
        {
            return label.text;
        }
    }
}
