// Stand-in for EnhancedUI's EnhancedScroller (namespace EnhancedUI.EnhancedScroller): a list view that asks its
// delegate for the number of cells and a cell view per cell. Every cell view is kept while the data is loaded
// (no virtualisation); views of a reload are recycled and handed out again by GetCellView.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace EnhancedUI.EnhancedScroller
{
	public partial interface IEnhancedScrollerDelegate
	{
		int GetNumberOfCells(EnhancedScroller scroller);

		float GetCellViewSize(EnhancedScroller scroller, int dataIndex);

		EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex);
	}

	public partial class EnhancedScroller : MonoBehaviour
	{
		public IEnhancedScrollerDelegate Delegate { get; set; }

		List<EnhancedScrollerCellView> activeCellViews = new List<EnhancedScrollerCellView>();
		List<EnhancedScrollerCellView> recycledCellViews = new List<EnhancedScrollerCellView>();

		// Offset of the top of each cell from the top of the content, plus the total at the end.
		List<float> cellOffsets = new List<float>();

		float scrollPosition;

		// Rebuilds the list: recycles the old views, asks the delegate for the count, sizes and a view per
		// cell, and scrolls to scrollPositionFactor (0 = top, 1 = bottom).
		public void ReloadData(float scrollPositionFactor = 0f)
		{
			foreach (EnhancedScrollerCellView view in activeCellViews)
			{
				RecycleCellView(view);
			}
			activeCellViews.Clear();
			cellOffsets.Clear();
			if (Delegate == null)
			{
				scrollPosition = 0f;
				return;
			}
			int count = Delegate.GetNumberOfCells(this);
			float offset = 0f;
			for (int i = 0; i < count; i++)
			{
				cellOffsets.Add(offset);
				offset += Delegate.GetCellViewSize(this, i);
			}
			cellOffsets.Add(offset);
			for (int i = 0; i < count; i++)
			{
				EnhancedScrollerCellView view = Delegate.GetCellView(this, i, i);
				if (view == null)
				{
					continue;
				}
				view.dataIndex = i;
				view.cellIndex = i;
				view.active = true;
				view.transform.localPosition = new Vector3(0f, -cellOffsets[i], 0f);
				activeCellViews.Add(view);
			}
			ScrollPosition = Mathf.Clamp01(scrollPositionFactor) * ScrollSize;
		}

		// A view of the prefab's kind: a recycled one with the same cellIdentifier, or a new copy.
		public EnhancedScrollerCellView GetCellView(EnhancedScrollerCellView cellPrefab)
		{
			for (int i = 0; i < recycledCellViews.Count; i++)
			{
				EnhancedScrollerCellView recycled = recycledCellViews[i];
				if (recycled == null)
				{
					recycledCellViews.RemoveAt(i);
					i--;
					continue;
				}
				if (recycled.cellIdentifier == cellPrefab.cellIdentifier)
				{
					recycledCellViews.RemoveAt(i);
					recycled.gameObject.SetActive(true);
					return recycled;
				}
			}
			GameObject go = UnityEngine.Object.Instantiate(cellPrefab.gameObject);
			go.transform.SetParent(transform, false);
			go.SetActive(true);
			return go.GetComponent<EnhancedScrollerCellView>();
		}

		// Asks every active view to redraw itself from its data.
		public void RefreshActiveCellViews()
		{
			foreach (EnhancedScrollerCellView view in activeCellViews)
			{
				if (view != null)
				{
					view.RefreshCellView();
				}
			}
		}

		// The active view showing that data index, or null.
		public EnhancedScrollerCellView GetCellViewAtDataIndex(int dataIndex)
		{
			foreach (EnhancedScrollerCellView view in activeCellViews)
			{
				if (view != null && view.dataIndex == dataIndex)
				{
					return view;
				}
			}
			return null;
		}

		// Index of the first cell visible at the current scroll position.
		public int StartCellViewIndex
		{
			get
			{
				int count = cellOffsets.Count - 1;
				for (int i = 0; i < count; i++)
				{
					if (cellOffsets[i + 1] > scrollPosition)
					{
						return i;
					}
				}
				return count > 0 ? count - 1 : 0;
			}
		}

		// Distance scrolled from the top, in content units.
		public float ScrollPosition
		{
			get { return scrollPosition; }
			set { scrollPosition = Mathf.Clamp(value, 0f, ScrollSize); }
		}

		// Scroll position as 0 (top) to 1 (bottom).
		public float NormalizedScrollPosition
		{
			get
			{
				float size = ScrollSize;
				return size > 0f ? scrollPosition / size : 0f;
			}
		}

		// How far the content can scroll: its height minus the visible height.
		public float ScrollSize
		{
			get
			{
				float content = cellOffsets.Count > 0 ? cellOffsets[cellOffsets.Count - 1] : 0f;
				return Math.Max(0f, content - ViewportSize);
			}
		}

		public void JumpToDataIndex(int dataIndex, float scrollerOffset = 0f, float cellOffset = 0f)
		{
			if (dataIndex < 0 || dataIndex >= cellOffsets.Count - 1)
			{
				return;
			}
			float cellSize = cellOffsets[dataIndex + 1] - cellOffsets[dataIndex];
			ScrollPosition = cellOffsets[dataIndex] + cellOffset * cellSize - scrollerOffset * ViewportSize;
		}

		float ViewportSize
		{
			get
			{
				RectTransform rt = transform as RectTransform;
				return rt != null ? rt.rect.height : 0f;
			}
		}

		void RecycleCellView(EnhancedScrollerCellView view)
		{
			if (view == null)
			{
				return;
			}
			view.active = false;
			view.dataIndex = -1;
			view.cellIndex = -1;
			view.gameObject.SetActive(false);
			recycledCellViews.Add(view);
		}
	}

	public partial class EnhancedScrollerCellView : MonoBehaviour
	{
		// Views are recycled between cells of the same identifier.
		public string cellIdentifier;

		public int cellIndex;

		public int dataIndex;

		public bool active;

		// Called by RefreshActiveCellViews; cell classes override it to redraw from their data.
		public virtual void RefreshCellView()
		{
		}
	}
}
