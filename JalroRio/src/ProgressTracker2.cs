/*
 * A single shared instance keeps a tree of weighted ProgressNode items under one mutex. Callers
 * attach nodes with AddChild, mark them finished with ResetNode and read GetPercent, which
 * recomputes from the root at most once per interval and otherwise returns the cached value.
 * UpdateNode replaces the whole tree with a new root of the given weight.
 */
using System;
using System.Collections.Generic;
using System.Threading;

/// <summary>
/// Tracks the overall progress of nested operations as a tree of weighted nodes.
/// </summary>
class ProgressTracker2
{
    private ProgressNode root;

    private Mutex mutex;

    private DateTime lastUpdate;

    private int lastPercent;

    private int scale;

    private TimeSpan updateInterval = new TimeSpan(0, 0, 1);

    private ProgressTracker2()
    {
        root = new ProgressNode();
        mutex = new Mutex();
        lastUpdate = DateTime.Now;
        lastPercent = 0;
        Scale = 100;
    }

    private static ProgressTracker2 instance = new ProgressTracker2();

    private int Scale { get { return scale; } set { scale = value; } }

    public static ProgressTracker2 Instance { get { return instance; } }

    /// <summary>
    /// The cache time is reset and the cached value set to 0, so GetPercent returns 0 for up to a
    /// second after this call.
    /// </summary>
    public void UpdateNode(int weight, int percent)
    {
        mutex.WaitOne();

        root = new ProgressNode();
        root.Weight = weight;

        lastUpdate = DateTime.Now;
        lastPercent = 0;

        mutex.ReleaseMutex();
    }

    /// <summary>
    /// A null parent attaches the child to the current root.
    /// </summary>
    public ProgressNode AddChild(ProgressNode parent, int weight)
    {
        mutex.WaitOne();

        ProgressNode child = new ProgressNode();
        child.Weight = weight;

        if (parent != null)
            parent.Children.Add(child);
        else
            root.Children.Add(child);

        mutex.ReleaseMutex();

        return child;
    }

    /// <summary>
    /// A completed node counts as 100 whatever its children, so they are dropped.
    /// </summary>
    public void ResetNode(ProgressNode node)
    {
        mutex.WaitOne();

        node.IsCompleted = true;
        node.Children.Clear();

        mutex.ReleaseMutex();
    }

    public int GetPercent()
    {
        int result = 0;

        mutex.WaitOne();

        // Within updateInterval of the last computation the cached value is returned and the tree
        // is not walked.
        if (DateTime.Now - lastUpdate < updateInterval)
        {
            result = lastPercent;
        }
        else
        {
            lastPercent = root.CalculatePercent();

            // For example, 80 at Scale 50 gives 40.
            if (Scale < 100)
                lastPercent = Scale * lastPercent / 100;

            result = lastPercent;
            lastUpdate = DateTime.Now;
        }

        mutex.ReleaseMutex();

        // A value above 100 is reported as 0 but stays cached.
        if (result > 100)
            return 0;

        return result;
    }

    public class ProgressNode
    {
        private int weight;

        private bool isCompleted;

        private List<ProgressNode> children = new List<ProgressNode>();

        public ProgressNode()
        {
        }

        public int Weight { get { return weight; } set { weight = value; } }

        public bool IsCompleted { get { return isCompleted; } set { isCompleted = value; } }

        public List<ProgressNode> Children { get { return children; } }

        /// <summary>
        /// Each child adds (100 / Weight) * its percent / 100 in integer steps, so Weight 3 with
        /// children at 100 and 50 gives 33 + 16 = 49. Children count only while their number is at
        /// most Weight; with more children the result is 0, and Weight 0 with no children returns 0
        /// without dividing.
        /// </summary>
        public int CalculatePercent()
        {
            if (IsCompleted)
                return 100;

            int total = 0;

            if (children.Count <= Weight)
            {
                for (int i = 0; i < children.Count; i++)
                {
                    int childPercent = children[i].CalculatePercent();

                    total += 100 / Weight * childPercent / 100;
                }
            }

            return total;
        }
    }
}
