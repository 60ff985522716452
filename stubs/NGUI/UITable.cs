// Stand-in for NGUI: UITable, which lays its active children out in rows and columns sized to what each
// child covers (NGUIMath bounds), in the order of the hierarchy, from its origin to the right and down.
using System.Collections.Generic;
using UnityEngine;

public class UITable : UILayout
{
    /// <summary>
    /// Children in a row; 0 puts them all in one row.
    /// </summary>
    [SerializeField] int columns = 1;

    protected override void LayOut()
    {
        List<Transform> children = new List<Transform>();
        List<Bounds> bounds = new List<Bounds>();
        Transform t = transform;
        for (int i = 0; i < t.childCount; i++)
        {
            Transform child = t.GetChild(i);
            if (child.gameObject.activeSelf)
            {
                children.Add(child);
                bounds.Add(NGUIMath.CalculateRelativeWidgetBounds(child));
            }
        }

        // Each column is as wide as its widest child and each row as high as its highest.
        int perRow = columns > 0 ? columns : Mathf.Max(1, children.Count);
        int rows = (children.Count + perRow - 1) / perRow;
        float[] colWidth = new float[perRow];
        float[] rowHeight = new float[rows];
        for (int i = 0; i < children.Count; i++)
        {
            colWidth[i % perRow] = Mathf.Max(colWidth[i % perRow], bounds[i].size.x);
            rowHeight[i / perRow] = Mathf.Max(rowHeight[i / perRow], bounds[i].size.y);
        }

        // A child's covered box has its top-left corner at its cell's top-left corner.
        float top = 0f;
        for (int row = 0; row < rows; row++)
        {
            float left = 0f;
            for (int col = 0; col < perRow && row * perRow + col < children.Count; col++)
            {
                int i = row * perRow + col;
                Bounds b = bounds[i];
                children[i].localPosition = new Vector3(left - b.min.x, top - b.max.y, children[i].localPosition.z);
                left += colWidth[col];
            }
            top -= rowHeight[row];
        }
    }
}
