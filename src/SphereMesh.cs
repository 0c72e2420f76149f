/*
 * Builds a UV-sphere mesh at Start and assigns it to this object's MeshFilter. It has 9 latitude
 * rings of 20 vertices each, every 18 degrees, plus two pole vertices. Quads join neighbouring
 * rings, and triangle fans close each pole. The vertex index layout, ring * 20 + column with the
 * poles at 180 and 181, is what the triangle loops depend on.
 */
using UnityEngine;

public class SphereMesh : MonoBehaviour
{

    private MeshFilter myMeshFilter;
    public float radius = 1.0F;

    void Start ()
    {
        myMeshFilter = this.GetComponent<MeshFilter>();

        Mesh meshSphere = new Mesh();

        // 9 rings × 20 columns = 180 ring vertices, plus the top pole at index 180 and the bottom
        // pole at 181.
        Vector3[] vertices = new Vector3[182];

        // 8 bands × 20 quads × 6 indices = 960, plus 20 × 6 = 120 for the two pole fans, gives
        // 1080, which fills the array exactly.
        int[] triangles = new int[10 * 9 * 6 * 2];

        // 计算球面上所有顶点坐标


        // 已知球心位置和半径

        // 下面的计算使用的是垂直方向的y轴坐标轴计算水平面位置

        // 以18度为步长循环顶点纬度,取值范围(18,162)

        int cnt = 0;

        // Latitudes 18, 36, …, 162 give the 9 rings; 0 and 180 are left to the pole vertices. Ring
        // 0 (18°) lies nearest the top and ring 8 (162°) nearest the bottom.
        for (int i = 0+18; i < 180; i = i + 18)
        {

            // 根据纬度计算出当前水平面半径r和当前水平面的y轴坐标

            float y = radius * Mathf.Cos(i * Mathf.Deg2Rad);

            // y is the ring's height and r its radius. Example with radius 1 at 90°: y = 0 and r =
            // 1, the equator.
            float r = radius * Mathf.Sin(i * Mathf.Deg2Rad);

            // 以18度为步长循环分水平面

            for (int j = 0; j < 360; j = j + 18)
            {

                // Vertices are placed around the ring in 18° steps, so column j of ring k lands at
                // index k * 20 + j.
                vertices[cnt] = new Vector3(r * Mathf.Cos(j * Mathf.Deg2Rad), y, r * Mathf.Sin(j * Mathf.Deg2Rad));

                cnt++;

            }

        }

        // 计算两极的顶点坐标

        vertices[180] = new Vector3(0, radius, 0);

        vertices[181] = new Vector3(0, -radius, 0);

        

        meshSphere.vertices = vertices;


        int tri = 0;

        // Each band i joins ring i to ring i + 1 with two triangles per column.
        for (int i = 0; i < 8; i++)
        {

            // 分成20等份,自己循环下二维数组从一维数组的取值方式就了解了

            for (int j = 0; j < 20; j++)
            {

                // Example i = 0, j = 19: the triangles are (19, 20, 39) and (19, 0, 20). The j ==
                // 19 case wraps to column 0 to close the seam.
                triangles[tri++] = i * 20 + j;

                triangles[tri++] = (i + 1) * 20 + (j == 19 ? 0 : j + 1);

                triangles[tri++] = (i + 1) * 20 + j;

                triangles[tri++] = i * 20 + j;

                triangles[tri++] = i * 20 + (j == 19 ? 0 : j + 1);

                triangles[tri++] = (i + 1) * 20 + (j == 19 ? 0 : j + 1);

            }

        }

        // 计算连接两极与相邻顶点的三角形面片

        for (int j = 0; j < 20; j++)
        {


            // The top pole (180) fans to ring 0, indices 0–19.
            triangles[tri++] = 180;

            triangles[tri++] = j == 19 ? 0 : j + 1;

            triangles[tri++] = j;

            // The bottom pole (181) fans to ring 8, indices 160–179, with the winding reversed
            // relative to the top fan.
            triangles[tri++] = 181;

            triangles[tri++] = 8 * 20 + j;

            triangles[tri++] = 8 * 20 + (j == 19 ? 0 : j + 1);

        }

        // 指定三角形面片 

        meshSphere.triangles = triangles;

        // 计算法线、

        meshSphere.RecalculateNormals();


        // The mesh's normals come from RecalculateNormals; no UVs are set.
        myMeshFilter.mesh = meshSphere;


    }
}
