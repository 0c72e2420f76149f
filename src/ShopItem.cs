/*
 * Shop entry card: once Ego is initialised, each enable loads the shop config for itemId and fills
 * the tag, tape count, icon and price labels. It switches to a discounted layout when the price
 * differs from the list price. The buy button starts the Android purchase for the same id.
 */
using UnityEngine;

public class ShopItem : BaseObject 
{
    public string itemId;
    public UITexture tapeIcon;
    public SceneLabel priceLabel;
    public SceneLabel oldPriceLabel;
    public SceneLabel priceOffLabel;
    public UILabel countLabel;
    public Texture2D[] tapes;

    public GameObject tagObj;
    public SceneLabel tagLabel;

    public GameObject line;
    public GameObject discountTag;

    public Color discountColor = Color.yellow;
    public Color normalColor = Color.white;

    ShopVO shopVO;
    protected override void OnEnable()
    {
        base.OnEnable();
        if (!Ego.inited)
            return;
        shopVO = ConfigManager.GetShopConfig(itemId);

        UpdateInfos();
    }

    void UpdateInfos()
    {
        // An entry whose config is not initialised keeps whatever the card showed before.
        if (!shopVO.inited)
        {
            return;
        }
        DialogId tagDialog = shopVO.tagDialog;
        int price = shopVO.price;//券数量
        int count = shopVO.count;//录音带数量
        int icon = shopVO.icon;

        if (tagDialog.Equals(DialogId.none))
        {
            tagObj.SetActive(false);
        }
        else
        {
            tagLabel.ChangeDialog(tagDialog);
            tagObj.SetActive(true);
        }

        // The list price is 2 per tape; for example, 10 tapes at price 15 give an oldPrice of 20
        // and an offScale of 0.75.
        int oldPrice = 2 * count;
        float offScale = (float)price / (float)oldPrice;

        // Any difference from the list price, higher or lower, selects the discount layout.
        bool showBeforePrice = !oldPrice.Equals(price);

        countLabel.text = "x" + count;

        tapeIcon.mainTexture = tapes[icon];
        tapeIcon.MakePixelPerfect();

        if (showBeforePrice)
        {
            string priceDesc = ConfigManager.GetDialogText(DialogId.DiscountPriceDesc);
            priceDesc = string.Format(priceDesc,price);
            priceLabel.ChangeText(priceDesc);
            priceLabel.label.color = discountColor;

            oldPriceLabel.gameObject.SetActive(true);
            string oldPriceDesc = ConfigManager.GetDialogText(DialogId.OldPriceDesc);
            oldPriceDesc = string.Format(oldPriceDesc,oldPrice);
            oldPriceLabel.ChangeText(oldPriceDesc);
            
            line.SetActive(true);
            discountTag.SetActive(true);
            
            string discountDesc = ConfigManager.GetDialogText(DialogId.DiscountDesc);
            // Formats the ratio in tenths to one decimal, then reparses it to drop a trailing
            // zero: 0.75 gives "7.5", and 0.8 gives "8.0", then "8".
            string numStr = (offScale * 10).ToString("0.0");
            numStr = float.Parse(numStr).ToString();
            numStr = string.Format(discountDesc, numStr);
            priceOffLabel.ChangeText(numStr);
        }
        else
        {
            // Regular price: hides the strike line, the discount tag and the old price, and uses
            // normalColor.
            string priceDesc = ConfigManager.GetDialogText(DialogId.PriceDesc);
            priceDesc = string.Format(priceDesc,price);
            priceLabel.ChangeText(priceDesc);
            priceLabel.label.color = normalColor;
            line.SetActive(false);
            discountTag.SetActive(false);
            oldPriceLabel.gameObject.SetActive(false);
        }
    }

    public void BuyBtnHandle()
    {
        AndroidPayControl.BuyItem(itemId);
    }
    
}
