/*
 * Builds a horizontally paged list of item hints. On start it spawns one hint item for each item
 * id that has a hint icon, adds one page dot per page and slides to page 0. Each later enable runs
 * UpdateState, which refreshes every item's unlock state and swaps any of the six triangle ids for
 * whichever one the player owns. The left and right buttons call MoveLeft and MoveRight. These
 * tween the content container by whole pages, stop it so the last line never scrolls past the
 * view, and light the matching dot.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// 提示管理器，横向分页滚动
/// </summary>
public class PropHintUI : BaseObject
{
    #region exports params
    /// <summary>
    /// Template for each hint; every copy needs a PropHintItem component, which is read right after
    /// the copy is spawned under parentTrans.
    /// </summary>
    public GameObject prefab;
    public Transform parentTrans;

    public UIGrid grid;

    public UITable pointGrid;
    public GameObject pointPrefab;

    /// <summary>
    /// Drives parentTrans; MoveTo rewrites its from and to values before every replay.
    /// </summary>
    public TweenPosition tweenPos;
    public UIButton leftBtn;
    public UIButton rightBtn;
    #endregion

    #region privates
    /// <summary>
    /// One page scrolls by three grid cells; it is set in OnAwake, before OnStart first uses it in
    /// MoveTo.
    /// </summary>
    private float pageWidth;
    /// <summary>
    /// Largest leftward offset of the content, so the last page stops with the final line at the
    /// view edge instead of scrolling into empty space.
    /// </summary>
    private float maxWidth;

    /// <summary>
    /// Items per page; it sets the page count, and divided by grid.maxPerLine it gives the number
    /// of lines one page shows.
    /// </summary>
    public int sizeCount = 6;
    private int curPage;
    private int totalPage = 5;

    private List<PropHintItem> items;
    private List<PropId> traingleProp;
    private List<UISprite> points = new List<UISprite>();
    /// <summary>
    /// Ids that already have a hint item; enum names that share a value parse to the same id, and
    /// this keeps one item per id.
    /// </summary>
    private Dictionary<PropId, bool> hasPropDic = new Dictionary<PropId, bool>();
    #endregion

    #region mono funcs
    protected override void OnAwake()
    {
        base.OnAwake();
        pageWidth = grid.cellWidth * 3;        
    }

    protected override void OnStart()
    {
        base.OnStart();

        CreateProps();
        MoveTo(0);
    }

    protected override void OnEnable()
    {
        base.OnEnable();

        // On an enable before CreateProps has run, items is still null and UpdateState returns at
        // once; CreateProps then does the first refresh itself.
        UpdateState();
    }

    protected override void OnDisable()
    {
        base.OnDisable();
    }
    #endregion

    #region privates
    private void CreateProps()
    {
        items = new List<PropHintItem>();

        // clean others
        EgoTool.CleanChildren(parentTrans);
        hasPropDic.Clear();

        foreach( string name in Enum.GetNames(typeof(PropId)) )
        {
            PropId id = (PropId)Enum.Parse(typeof(PropId), name);

            if( id.Equals(PropId.PROP_NONE) )
                continue;

            if( hasPropDic.ContainsKey(id) ) // 防止重复的提示
                continue;

            // 判断是否有图片素材
            Texture2D tex = ConfigManager.GetIcon<Texture2D>("prop_hint/" + ((int)id).ToString());
            // Ids without an icon under prop_hint get no item, so the icon resources decide which
            // hints appear.
            if( tex == null )
                continue;

            GameObject go = EgoTool.Instance(prefab, parentTrans);
            go.name = ((int)id).ToString();

            PropHintItem item = go.GetComponent<PropHintItem>();
            item.propId = id;
            item.UpdateProperty();
            items.Add(item);

            hasPropDic.Add(id, true);
        }

        grid.repositionNow = true;

        UpdateState();

        // 更新页码
        EgoTool.CleanChildren(pointGrid.transform);

        // Example: 14 items with sizeCount 6 give ceil(14 / 6) = 3 pages, and so 3 dots.
        totalPage = (int)Mathf.Ceil((float)items.Count / sizeCount);

        for( int i = 0; i < totalPage; i++ )
        {
            GameObject go = EgoTool.Instance(pointPrefab, pointGrid.transform);
            go.name = (i + 1).ToString();
            points.Add(go.GetComponent<UISprite>());
        }

        pointGrid.repositionNow = true;

        // lineCount is the number of lines the items fill, and sizeCount / grid.maxPerLine is the
        // number of lines one page shows; with 14 items, maxPerLine 2 and sizeCount 6, lineCount is 7
        // and maxWidth is (7 - 3) * cellWidth, that is 4 cells.
        int lineCount = (int)Mathf.Ceil((float)items.Count / grid.maxPerLine);
        maxWidth = Mathf.Max(0, (lineCount - sizeCount / grid.maxPerLine) * grid.cellWidth);
    }

    private void UpdateState()
    {
        if( items == null )
            return;

        foreach( var item in items )
        {
            // The id is rewritten in place, so a triangle item shows whichever triangle piece is
            // owned now, and every later refresh keeps following ownership.
            item.propId = ExchangePropId(item.propId);
            item.UpdateState();

            // The names are set before repositionNow, so a grid that sorts by name lists unlocked
            // items, which start with 000_, ahead of the locked ones.
            string prefix = item.isUnlock ? "000_" : string.Empty;
            item.gameObject.name = prefix + ((int)item.propId).ToString();
        }
        grid.repositionNow = true;
    }

    /// <summary>
    /// Maps any of the six triangle ids to the first one the player owns, in list order, and
    /// returns every other id unchanged; the list is built on the first call.
    /// </summary>
    private PropId ExchangePropId(PropId propId)
    {
        if( traingleProp == null )
        {
            traingleProp = new List<PropId>();
            traingleProp.Add(PropId.Traingle_Prop_1);
            traingleProp.Add(PropId.Traingle_Prop_2);
            traingleProp.Add(PropId.Traingle_Prop_3);
            traingleProp.Add(PropId.Traingle_Prop_4);
            traingleProp.Add(PropId.Traingle_Prop_5);
            traingleProp.Add(PropId.Traingle_Prop_6);
        }

        if( traingleProp.Contains(propId) )
            propId = GetHasProp(propId, traingleProp); // 修正真实的物品Id

        return propId;
    }

    /// <summary>
    /// Returns the first id in packs that UserData reports as owned, or the given id when none is
    /// owned, so an item with no owned piece keeps its current id.
    /// </summary>
    private PropId GetHasProp(PropId propId, List<PropId> packs)
    {
        int count = packs.Count;
        for( int i = 0; i < count; i++ )
        {
            PropId p = packs[i];
            if( UserData.HasProp(p) )
                return p;
        }

        return propId;
    }
    #endregion

    #region touch event
    public void MoveLeft()
    {
        Move(-1);
    }

    public void MoveRight()
    {
        Move(1);
    }
    #endregion

    #region privates2
    private void Move(int delta)
    {
        MoveTo(curPage + delta);
    }

    /// <summary>
    /// Pages outside 0 to totalPage - 1 are ignored, so a press past either end does nothing; the
    /// buttons are also disabled at the ends.
    /// </summary>
    private void MoveTo(int page)
    {
        if( page < 0 )
            return;
        
        if( page >= totalPage )
            return;

        leftBtn.isEnabled = page > 0;
        rightBtn.isEnabled = page < totalPage - 1;

        curPage = page;

        // The tween starts from the current position, not from a page position, so a new press
        // takes over smoothly from a tween that is still running.
        tweenPos.from = parentTrans.localPosition;

        Vector3 to = new Vector3(-curPage * pageWidth, parentTrans.localPosition.y);
        // Example: with pageWidth at 3 cells and maxWidth at 4 cells, page 2 would go to -6 cells
        // but is held at -4 cells.
        to.x = Mathf.Max(to.x, -maxWidth);
        tweenPos.to = to;

        EgoTool.ReplayUITweener(tweenPos, true);

        // 更新页码
        int count = points.Count;
        for( int i = 0; i < count; i++ )
        {
            // Only the dot for curPage uses the lit sprite.
            points[i].spriteName = i == curPage ? "lightPoint" : "darkPoint";
        }
    }
    #endregion
}
