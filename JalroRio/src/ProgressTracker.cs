using System;
using System.Collections.Generic;
using System.Windows.Forms;

/// <summary>
/// Tracks the weighted progress of several items
/// </summary>
internal class ProgressTracker
{
    /// <summary>
    /// Tracked items
    /// </summary>
    private System.Collections.Generic.List<ProgressTracker.ProgressItem> items;
    /// <summary>
    /// Tracker that receives all progress instead of this one
    /// </summary>
    private ProgressTracker _parent;
    /// <summary>
    /// 
    /// </summary>
    public ProgressTracker()
    {
        // The list is created once here. Reset clears it but never replaces it, so items is never
        // null inside this class.
        items = new System.Collections.Generic.List<ProgressTracker.ProgressItem>();
    }
    /// <summary>
    /// Property: Parent
    /// </summary>
    public ProgressTracker Parent { get { return _parent; } set { _parent = value; } }
    /// <summary>
    /// Property: Count
    /// </summary>
    public int Count { get { if (items != null) return items.Count; return 0; } }
    /// <summary>
    /// Do Clear
    /// </summary>
    public void Reset()
    {
        // Items are removed, but Parent stays set. Calls are still forwarded to Parent after a
        // reset.
        items.Clear();
    }
    /// <summary>
    /// Add an item with its weight
    /// </summary>
    public void Add(int index, int weight)
    {
        // No check is made for duplicate indices. If two items share one index, SetProgress only
        // updates the first, yet both count in GetProgress.
        items.Add(new ProgressTracker.ProgressItem(index, 0, weight));
    }
    /// <summary>
    /// Set the percentage of an item
    /// </summary>
    public void SetProgress(int index, int percent)
    {
        // When a parent is set, this tracker's own items are ignored for both setting and reading
        // progress.
        ProgressTracker baseMain = Parent;

        if (baseMain != null)
        {
            Parent.SetProgress(index, percent);
            return;
        }

        // Percent is clamped to 0..100, so a single item can never add more than its weight.
        if (percent < 0)
        {
            percent = 0;
        }
        if (percent > 100)
        {
            percent = 100;
        }

        if (items.Count == 0)
        {
            return;
        }
        // Only the first item with a matching Id is updated. An unknown index is ignored.
        for (int i = 0; i < items.Count; i++)
        {
            if (items[i].Id != index)
            {
                continue;
            }

            items[i].Percent = percent;

            return;
        }
    }
    /// <summary>
    /// Get the overall progress
    /// </summary>
    public int GetProgress()
    {
        ProgressTracker baseMain = Parent;

        if (baseMain != null)
        {
            return Parent.GetProgress();
        }

        int result = 0;

        foreach (ProgressTracker.ProgressItem item in items)
        {
            // Integer math truncates each term before summing. Weights 60 and 40 at 50% and 100%
            // give 30 + 40 = 70. Weight 33 at 50% gives 1650 / 100 = 16.
            result += item.Weight * item.Percent / 100;
        }

        // The clamp keeps the result in 0..100 even when the weights add up to more than 100.
        // Weights summing to less than 100 can never reach 100.
        result = Math.Max(0, Math.Min(100, result));

        return result;
    }
    /// <summary>
    /// Class: Progress
    /// </summary>
    private class ProgressItem
    {
        /// <summary>
        /// Item index
        /// </summary>
        public int Id;
        /// <summary>
        /// Percentage done
        /// </summary>
        public int Percent;
        /// <summary>
        /// Weight of the item
        /// </summary>
        public int Weight;
        /// <summary>
        /// 
        /// </summary>
        public ProgressItem(int index, int percent, int weight)
        {
            Id = index;
            Percent = percent;
            Weight = weight;
        }
    }
}
