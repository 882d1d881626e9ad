/*
 * Stores the vertices of a path and copies them into a LineRenderer. Level markers, cars and the
 * rail read points through GetPosition. GetPosition treats the path as repeating forever: each lap
 * reuses the vertices shifted by difference. Start pushes the vertices set in the inspector into
 * the renderer, and SetPath1 and SetPath2 can replace them with fixed shapes.
 */
using UnityEngine;

public class Line : MonoBehaviour
{
    public LineRenderer line;
    public Vector3[] vertices;
    /// <summary>
    /// Used as the z component of every vertex that SetPath1 and SetPath2 build.
    /// </summary>
    public float Y;
    public int path;

    /// <summary>
    /// Offset added once per lap when GetPosition goes past either end of the vertices.
    /// </summary>
    public Vector3 difference;

    void Start()
    {
        ProcessPositions();

    }

    /// <summary>
    /// Replaces the path with 19 fixed vertices at depth Y.
    /// </summary>
    private void SetPath1()
    {
        SetVertexCount(19);

        SetPosition(0, new Vector3(-6F, -3.4F, Y));
        SetPosition(1, new Vector3(-5.5F, -3.35F, Y));
        SetPosition(2, new Vector3(-5F, -3.25F, Y));
        SetPosition(3, new Vector3(-4.4F, -2.8F, Y));

        SetPosition(4, new Vector3(-4.25F, -2F, Y));
        SetPosition(5, new Vector3(-4.78F, 0F, Y));
        SetPosition(6, new Vector3(-4.85F, 1F, Y));
        SetPosition(7, new Vector3(-4.5F, 1.5F, Y));

        SetPosition(8, new Vector3(-4F, 1.76F, Y));
        SetPosition(9, new Vector3(-3F, 1.75F, Y));
        SetPosition(10, new Vector3(-2.6F, 1.7F, Y));
        SetPosition(11, new Vector3(-2.2F, 1.55F, Y));

        SetPosition(12, new Vector3(-1.7F, 1F, Y));
        SetPosition(13, new Vector3(-1.7F, 0F, Y));
        SetPosition(14, new Vector3(-1.95F, -1.8F, Y));

        SetPosition(15, new Vector3(-2F, -2F, Y));
        SetPosition(16, new Vector3(-1.6F, -2.9F, Y));
        SetPosition(17, new Vector3(-1F, -3.25F, Y));
        SetPosition(18, new Vector3(0F, -3.35F, Y));
    }


    /// <summary>
    /// Replaces the path with 30 fixed vertices. They are written from the last index to the first,
    /// but the path still runs from index 0 at (0.4, 1.3).
    /// </summary>
    private void SetPath2()
    {
        SetVertexCount(30);

        SetPosition(29, new Vector3(5F, -3.2F, Y));
        SetPosition(28, new Vector3(4F, -3F, Y));
        SetPosition(27, new Vector3(3F, -2.9F, Y));
        SetPosition(26, new Vector3(2F, -2.8F, Y));

        SetPosition(25, new Vector3(1F, -2.8F, Y));
        SetPosition(24, new Vector3(0F, -2.8F, Y));
        SetPosition(23, new Vector3(-1F, -2.8F, Y));
        SetPosition(22, new Vector3(-2F, -2.8F, Y));

        SetPosition(21, new Vector3(-3F, -2.8F, Y));
        SetPosition(20, new Vector3(-4F, -2.8F, Y));
        SetPosition(19, new Vector3(-4.4F, -2.8F, Y));
        SetPosition(18, new Vector3(-4.4F, -1.8F, Y));

        SetPosition(17, new Vector3(-4.4F, -0.8F, Y));
        SetPosition(16, new Vector3(-4.4F, 0.2F, Y));
        SetPosition(15, new Vector3(-4.4F, 1.2F, Y));
        SetPosition(14, new Vector3(-4.4F, 2.4F, Y));

        SetPosition(13, new Vector3(-4.1F, 2.8F, Y));
        SetPosition(12, new Vector3(-3F, 2.8F, Y));
        SetPosition(11, new Vector3(-2F, 2.8F, Y));
        SetPosition(10, new Vector3(-1F, 2.8F, Y));

        SetPosition(9, new Vector3(0F, 2.8F, Y));
        SetPosition(8, new Vector3(1F, 2.8F, Y));
        SetPosition(7, new Vector3(2F, 2.9F, Y));
        SetPosition(6, new Vector3(3.4F, 3F, Y));

        SetPosition(5, new Vector3(3.8F, 2.7F, Y));
        SetPosition(4, new Vector3(3.7F, 1.7F, Y));
        SetPosition(3, new Vector3(3.4F, 1.5F, Y));
        SetPosition(2, new Vector3(2.4F, 1.4F, Y));

        SetPosition(1, new Vector3(1.4F, 1.35F, Y));
        SetPosition(0, new Vector3(0.4F, 1.3F, Y));
    }

    private void ProcessPositions()
    {
        // The renderer's count is set first because its SetPosition accepts only indices below
        // that count.
        line.SetVertexCount(vertices.Length);
        for (int i = 0; i < vertices.Length; i++)
        {
            line.SetPosition(i, vertices[i]);
        }
    }

    /// <summary>
    /// index must be below the count set by SetVertexCount. Both the array and the renderer are
    /// updated, so they stay in step.
    /// </summary>
    public void SetPosition(int index, Vector3 position)
    {
        vertices[index] = position;
        line.SetPosition(index, position);
    }

    /// <summary>
    /// Throws away the existing vertices; the new ones all start at zero.
    /// </summary>
    public void SetVertexCount(int count)
    {
        vertices = new Vector3[count];
        line.SetVertexCount(count);
    }

    public int GetVertexCount()
    {
        return vertices.Length;
    }

    /// <summary>
    /// Needs at least one vertex, since the count is a divisor. Example with 10 vertices: index 23
    /// gives n 2 and m 3, so the result is vertices[3] plus twice difference.
    /// </summary>
    public Vector3 GetPosition(int index)
    {
        int n = index / vertices.Length;
        int m = index % vertices.Length;
        // C# integer division rounds toward zero, so negative indices are corrected here. Index -3
        // first gives n 0 and m -3. It becomes n = floor(-0.3) = -1 and m 7, so the result is
        // vertices[7] minus difference.
        if (m < 0)
        {
            n = Mathf.FloorToInt((float)index / (float)vertices.Length);
            m = vertices.Length + m;
        }
        return vertices[m] + difference * n;
    }

}
