/*
 * Holds a fixed board layout of QuetzalState codes. For each cell whose code is Red or Blue it
 * spawns a background sprite of that colour. GetTerrainState lets the puzzle read a cell's state
 * by its grid coordinates.
 */
using UnityEngine;

public class QuetzalTerrain : BaseTerrain
{
    #region exports params
    public Sprite redSp;
    public Sprite blueSp;
    #endregion

    #region privates
    private int[,] terrain;
    #endregion

    #region mono funcs
    protected override void OnAwake()
    {
        base.OnAwake();

        // The array is sized from hCount and vCount but only a 4 by 4 block is filled, so both
        // counts must be at least 4; cells that are not set stay 0.
        terrain = new int[hCount, vCount];
        terrain[0, 0] = 1;
        terrain[1, 0] = 1;
        terrain[2, 0] = 1;
        terrain[3, 0] = 1;

        terrain[0, 1] = 2;
        terrain[1, 1] = 2;
        // The only cell in this layout that holds 3.
        terrain[2, 1] = 3;
        terrain[3, 1] = 1;

        terrain[0, 2] = 2;
        terrain[1, 2] = 2;
        terrain[2, 2] = 2;
        terrain[3, 2] = 1;

        terrain[0, 3] = 2;
        terrain[1, 3] = 2;
        terrain[2, 3] = 2;
        terrain[3, 3] = 1;
    }
    #endregion

    #region privates
    protected override GameObject CreatTerrain(int i, int j)
    {
        QuetzalState terrainSate = GetTerrainState(i, j);
        GameObject go = null;
        Sprite sp = null;

        switch( terrainSate )
        {
            case QuetzalState.Blue:
                sp = blueSp;
                break;

            case QuetzalState.Red:
                sp = redSp;
                break;
        }

        // For any state other than Blue or Red nothing is spawned and null is returned.
        if( sp != null )
        {
            go = EgoTool.Instance(terrainObj, parent);
            SpriteRenderer render = go.GetComponent<SpriteRenderer>();
            render.sprite = sp;
        }

        return go;
    }

    public QuetzalState GetTerrainState(EgoPoint2 point)
    {
        // The int cast truncates fractional coordinates, so callers should pass whole-number
        // indices.
        return GetTerrainState((int)point.a, (int)point.b);
    }

    public QuetzalState GetTerrainState(int i, int j)
    {
        return (QuetzalState)terrain[i, j];
    }
    #endregion
}
