/*
 * A puzzle of Block13_1 tiles with six neighbour directions, built at runtime and, through
 * ExecuteInEditMode, in the editor. OnCreateMap lays out row columns from prefab: the middle
 * column holds maxCount tiles and each step outward holds one fewer. Each tile is seeded from a
 * comma-separated entry in states, and tiles are kept in blocks keyed by index.ToString().
 * CystaluxSwitch swaps two tiles. UpdateLights then compares each side with the facing side of its
 * neighbour and unlocks when every tile reports all lit. Each tile's state string is cached by
 * grid index.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class Game13_1 : BaseMiniGame
{
    public GameObject prefab;
    public Transform parent;
    /// <summary>
    /// Setting this in the inspector rebuilds the map on the next Update and clears the flag.
    /// </summary>
    public bool updateRightNow;

    public Vector2 size = Vector2.one;
    public int row = 5;
    public int maxCount = 5;
    public List<string> states;

    public AudioClip switchAudio;

    private Dictionary<string, Block13_1> blocks = new Dictionary<string, Block13_1>();
    /// <summary>
    /// Position in states used for the next tile created; reset to 0 on each rebuild.
    /// </summary>
    private int curIndex = 0;

    protected override void OnStart()
    {
        if (parent == null)
        {
            parent = this.transform;
        }
        OnCreateMap();
        base.OnStart();
    }

    protected void Update()
    {
        if (updateRightNow)
        {
            updateRightNow = false;
            OnCreateMap();
        }
    }

    private void OnCreateMap()
    {
        curIndex = 0;
        EgoTool.CleanChildren(parent);
        blocks.Clear();
        // With row 5 and maxCount 5: center is 2, columns a = -2 to 2 hold 3, 4, 5, 4 and 3 tiles,
        // b runs from maxCount - count up to 4, and each missing tile moves a column's start down
        // by half a tile.
        int center = (row - 1) / 2;
        float xPos = 0;
        float yPos = 0;
        EgoPoint2 index = new EgoPoint2();
        for (int i = 0; i < row; i++)
        {
            index.a = i - center;
            int count = maxCount - Mathf.Abs(center - i);
            // x is advanced before any tile is placed, so the first column sits at size.x, not at
            // 0.
            xPos += size.x;
            yPos = -(maxCount - count) * size.y * 0.5f;
            for (int j = 0; j < count; j++)
            {
                index.b = maxCount - count + j;
                CreateItem(xPos, yPos, index);
                yPos -= size.y;
            }
        }
        // Lights are evaluated 0.1 s later; a pending call from an earlier rebuild is dropped
        // first.
        CancelInvoke("UpdateLights");
        Invoke("UpdateLights", 0.1f);
    }

    protected override void SaveLastData()
    {
        base.SaveLastData();
        if (CachePool.data_Game13_1 == null)
        {
            CachePool.data_Game13_1 = new Dictionary<EgoPoint2, string>();
        }
        // Entries are overwritten per index rather than cleared first, so indices from an earlier
        // layout stay in the cache.
        foreach (KeyValuePair<string, Block13_1> kv in blocks)
        {
            if (!CachePool.data_Game13_1.ContainsKey(kv.Value.index))
            {
                CachePool.data_Game13_1.Add(kv.Value.index, kv.Value.stateStr);
            }
            else
            {
                CachePool.data_Game13_1[kv.Value.index] = kv.Value.stateStr;
            }
        }
    }

    protected override void OnReturnLastData()
    {
        base.OnReturnLastData();
        if (CachePool.data_Game13_1 != null)
        {
            foreach (KeyValuePair<EgoPoint2, string> kv in CachePool.data_Game13_1)
            {
                EgoPoint2 index = kv.Key;
                string s = kv.Value;
                // Each cached string is applied to whichever tile now sits at that index.
                Block13_1 block = GetBlock(index);
                UpdateBlockData(block, s);
            }
        }
    }

    private void CreateItem(float x, float y, EgoPoint2 index)
    {
        // states is padded with an empty entry so every created tile has a string to read.
        if (curIndex > states.Count - 1)
        {
            states.Add(string.Empty);
        }
        string s = states[curIndex];
        GameObject obj = EgoTool.Instance(prefab, parent);
        obj.transform.localPosition = new Vector2(x, y);
        obj.name = "Block:" + index.ToString();
        Block13_1 block = obj.GetComponent<Block13_1>();
        block.index = index;
        UpdateBlockData(block, s);
        SetToDiction(index, block);
        curIndex++;
    }

    private void UpdateBlockData(Block13_1 block, string stateStr)
    {
        // "1,0,2" sets sides 0 to 2 to enum values 1, 0 and 2 and every later side to NONE; an
        // entry that fails to parse becomes value 0.
        string[] ss = stateStr.Split(new char[] { ',' });
        CystaluxState[] states = block.states;
        for (int i = 0, len = states.Length; i < len; i++)
        {
            CystaluxState state;
            if (i > ss.Length - 1)
            {
                state = CystaluxState.NONE;
            }
            else
            {
                int j = 0;
                int.TryParse(ss[i], out j);
                state = (CystaluxState)j;
            }
            states[i] = state;
        }
        // The raw string is kept on the tile so SaveLastData can store it unchanged.
        block.stateStr = stateStr;
        block.UpdateState();
    }

    /// <summary>
    /// Lookup is by the index's text; a cell outside the map returns null, which UpdateLight treats
    /// as an unlit side.
    /// </summary>
    private Block13_1 GetBlock(EgoPoint2 index)
    {
        string key = index.ToString();
        if (blocks.ContainsKey(key))
        {
            return blocks[key];
        }
        return null;
    }

    private void SetToDiction(EgoPoint2 index, Block13_1 block)
    {
        string key = index.ToString();
        blocks[key] = block;
    }

    private void CystaluxSwitch(CystaluxMessage mess)
    {
        SwitchItem(mess.from, mess.to);
    }

    private void SwitchItem(Block13_1 from, Block13_1 to)
    {
        EgoPoint2 fromIndex = from.index;
        EgoPoint2 toIndex = to.index;
        Vector3 fromPos = from.transform.position;
        Vector3 toPos = to.transform.position;
        // Dictionary keys, world positions and stored indices are all swapped together so lookup,
        // layout and each tile's index stay in step, while each tile keeps its own states.
        SetToDiction(fromIndex, to);
        SetToDiction(toIndex, from);
        from.transform.position = toPos;
        to.transform.position = fromPos;
        from.index = toIndex;
        to.index = fromIndex;
        from.Switched();
        to.Switched();
        EgoTool.PlayAudio(switchAudio);
        // Lights are checked again straight after a swap, so the swap can unlock the game.
        UpdateLights();
    }

    private void UpdateLights()
    {
        bool right = true;
        foreach (KeyValuePair<string, Block13_1> kv in blocks)
        {
            Block13_1 block = kv.Value;
            UpdateLight(block);
            // UpdateLight still runs for every tile after an unlit one is found, so all lights
            // stay current.
            if (right && !block.IsAllLight()) right = false;
        }
        if (right) UnLock();
    }

    private void UpdateLight(Block13_1 block)
    {
        CystaluxState[] states = block.states;
        for (int i = 0, len = states.Length; i < len; i++)
        {
            CystaluxState state = states[i];
            // NONE sides are skipped and their light is left as it was.
            if (state == CystaluxState.NONE) continue;
            EgoPoint2 index = block.index;
            EgoPoint2 next = new EgoPoint2();
            // The b offset of a neighbour depends on the sign of a, because each column's first b
            // is maxCount - count. From (-1,2), side 1 points to (0,1); from (1,2), it points to
            // (2,2).
            switch (i)
            {
                case 0: next.a = index.a; next.b = index.b - 1; break;
                case 1: next.a = index.a + 1; next.b = index.a >= 0 ? index.b : index.b - 1; break;
                case 2: next.a = index.a + 1; next.b = index.a >= 0 ? index.b + 1 : index.b; break;
                case 3: next.a = index.a; next.b = index.b + 1; break;
                case 4: next.a = index.a - 1; next.b = index.a > 0 ? index.b : index.b + 1; break;
                case 5: next.a = index.a - 1; next.b = index.a > 0 ? index.b - 1 : index.b; break;
            }
            Block13_1 nextBlock = GetBlock(next);
            if (nextBlock != null)
            {
                // The neighbour's facing side is three steps round: 0 faces 3, 1 faces 4 and 2
                // faces 5.
                int index2 = i >= 3 ? i - 3 : i + 3;
                CystaluxState nextState = nextBlock.states[index2];
                // A side is lit only when it matches the facing side of an existing neighbour;
                // sides on the map edge stay unlit.
                if (state.Equals(nextState))
                {
                    block.SetLight(i, true);
                    continue;
                }
                else
                {
                    block.SetLight(i, false);
                    continue;
                }
            }
            else
            {
                block.SetLight(i, false);
            }
        }
    }
}
