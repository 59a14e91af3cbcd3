// Stand-in for EnhancedUI's EnhancedScroller: on ReloadData it asks its delegate for the number of cells,
// each cell's size and each cell view, and keeps the views as children; nothing is laid out or drawn.
using System.Collections.Generic;
using UnityEngine;

namespace EnhancedUI.EnhancedScroller
{
    public interface IEnhancedScrollerDelegate
    {
        int GetNumberOfCells(EnhancedScroller scroller);
        float GetCellViewSize(EnhancedScroller scroller, int dataIndex);
        EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex);
    }

    public class EnhancedScrollerCellView : MonoBehaviour
    {
    }

    public class EnhancedScroller : MonoBehaviour
    {
        readonly List<EnhancedScrollerCellView> activeCells = new List<EnhancedScrollerCellView>();
        readonly List<(EnhancedScrollerCellView prefab, EnhancedScrollerCellView view)> recycled =
            new List<(EnhancedScrollerCellView, EnhancedScrollerCellView)>();
        readonly Dictionary<EnhancedScrollerCellView, EnhancedScrollerCellView> prefabOf =
            new Dictionary<EnhancedScrollerCellView, EnhancedScrollerCellView>();

        public IEnhancedScrollerDelegate Delegate { get; set; }

        public int NumberOfCells => Delegate != null ? Delegate.GetNumberOfCells(this) : 0;

        // Recycles the shown cells, then asks the delegate for every cell again.
        public void ReloadData(float scrollPositionFactor = 0)
        {
            foreach (var cell in activeCells)
            {
                if (cell == null) continue;
                cell.gameObject.SetActive(false);
                if (prefabOf.TryGetValue(cell, out var prefab)) recycled.Add((prefab, cell));
            }
            activeCells.Clear();

            var count = NumberOfCells;
            for (var i = 0; i < count; i++)
            {
                Delegate.GetCellViewSize(this, i);
                var cell = Delegate.GetCellView(this, i, i);
                if (cell == null) continue;
                cell.transform.SetParent(transform, false);
                cell.gameObject.SetActive(true);
                activeCells.Add(cell);
            }
        }

        // A recycled view of this prefab if there is one, else a new one instantiated under the scroller.
        public EnhancedScrollerCellView GetCellView(EnhancedScrollerCellView cellPrefab)
        {
            var index = recycled.FindIndex(r => r.prefab == cellPrefab && r.view != null);
            if (index >= 0)
            {
                var view = recycled[index].view;
                recycled.RemoveAt(index);
                return view;
            }
            var created = Instantiate(cellPrefab, transform);
            prefabOf[created] = cellPrefab;
            return created;
        }

        // Destroys the recycled cell views.
        public void ClearRecycled()
        {
            foreach (var r in recycled)
            {
                if (r.view == null) continue;
                prefabOf.Remove(r.view);
                Destroy(r.view.gameObject);
            }
            recycled.Clear();
        }
    }
}
