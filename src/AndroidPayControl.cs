/*
 * Drives a tape purchase on Android. BuyItem keeps the shop entry for the id in currentVO and
 * sends its price and a name built from the Tape dialog text to PayAndroid; the payment callbacks
 * then finish the purchase. PayComplete credits the tapes and shows the success panel, and PayFail
 * shows the failure panel. PayFinish clears currentVO.inited after each handled outcome, so a
 * repeated completion without a new BuyItem returns early.
 */
using UnityEngine;

/// <summary>
/// Android支付控制,必须保证在主线程上运行
/// 建议所有代码都放在主线程上运行,以免安卓权限问题
/// </summary>
public class AndroidPayControl
{
    static ShopVO currentVO;
    public static void BuyItem(string id)
    {
        Debug.Log("购买道具:" + id);
        currentVO = ConfigManager.GetShopConfig(id);
        string name = ConfigManager.GetDialogText(DialogId.Tape) + "X" + currentVO.count;
        int price = currentVO.price;
        PayAndroid.getInstance().BuyProduct(currentVO.id,1,price,name,name);
    }
    /// <summary>
    /// 购买完成
    /// </summary>
    /// <param name="arg"></param>
    public static void PayComplete(object arg)
    {
        if (!currentVO.inited)
        {
            return;
        }
        int count = currentVO.count;
        if (arg is PayInfo)
        {
            PayInfo info = (PayInfo)arg;
            // For example, a bundle count of 10 and a buyNum of 3 credit 30 tapes; any other arg
            // credits the bundle count once.
            count = info.buyNum * count;
        }
        UserData.TotalTapeCount += count;
        ShopStateUI.Current.Show(true);
        PayFinish();
        Debug.Log("购买成功:"+count);
    }
    public static void PayCancel(object arg)
    {
        Debug.Log("购买取消");
        PayFinish();
    }
    public static void PayFail(object arg)
    {
        Debug.Log("购买失败");
        string desc = ConfigManager.GetDialogText(DialogId.BuyFail);
        if (!string.IsNullOrEmpty(arg.ToString()))
        {
            desc = desc + "(" + arg.ToString() + ")";
        }
        ShopStateUI.Current.Show(false,desc);
        PayFinish();
    }
    
    private static void PayFinish()
    {
        currentVO.inited = false;
    }
}
