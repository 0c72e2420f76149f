/*
 * Chooses one of four character variants at start from CachePool.data_26_1_type. It loads that
 * variant's skeleton data asset into skAnim, rebuilds the skeleton and names it after the skeleton
 * JSON. It then gives seqAnimTrigger the variant's animation names and dialog ids. Values 0 to 3
 * pick the doctor, xiaoJie, lion and ticket sets, in that order.
 */
using UnityEngine;

public class DoctorAnimCtl : BaseObject
{
    public SkeletonAnimation skAnim;
    public SkeletonDataAssets assets;
    public SequenceSKAnimTrigger seqAnimTrigger;

    [SpineAnimation("", "skAnim", "")]
    public string[] doctorAnims;

    [SpineAnimation("", "skAnim", "")]
    public string[] xiaoJieAnims;

    [SpineAnimation("", "skAnim", "")]
    public string[] lionAnims;

    [SpineAnimation("", "skAnim", "")]
    public string[] ticketAnims;

    public DialogId[] doctorDialog;
    public DialogId[] xiaojieDialog;
    public DialogId[] lionDialog;
    public DialogId[] ticketDialog;

    protected override void OnStart()
    {
        base.OnStart();
        skAnim.skeletonDataAsset = assets.GetAsset(CachePool.data_26_1_type);
        // Reset comes after the asset swap so the skeleton is rebuilt from the new data before its
        // JSON name is read on the next line.
        skAnim.Reset();
        skAnim.name = skAnim.skeletonDataAsset.skeletonJSON.name;
        // A value outside 0 to 3 matches no case, so seqAnimTrigger keeps whatever anims and
        // dialogs it already had.
        switch (CachePool.data_26_1_type)
        {
            case 0:
                seqAnimTrigger.skAnimsParam.SetAnims(doctorAnims);
                seqAnimTrigger.skAnimsParam.dialogs = doctorDialog;
                break;
            case 1:
                seqAnimTrigger.skAnimsParam.SetAnims(xiaoJieAnims);
                seqAnimTrigger.skAnimsParam.dialogs = xiaojieDialog;
                break;
            case 2:
                seqAnimTrigger.skAnimsParam.SetAnims(lionAnims);
                seqAnimTrigger.skAnimsParam.dialogs = lionDialog;
                break;
            case 3:
                seqAnimTrigger.skAnimsParam.SetAnims(ticketAnims);
                seqAnimTrigger.skAnimsParam.dialogs = ticketDialog;
                break;
        }
    }
}
