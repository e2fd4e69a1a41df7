/*
 * Holds a list of TreeNode items and counts each add by its stage, raising flags as items arrive.
 * CopyChildrenFrom, CreateItem and AddStatus all pass through ResolveItem, which updates the
 * counters and flags before it decides whether to build a node. Within this class only ResolveItem
 * changes that state, and it never lowers it, so counts build up across calls.
 */
using System.Collections.Generic;

public class ItemGroup
{
    private List<TreeNode> children = new List<TreeNode>();

    private bool isExpanded = false;
    private bool isSelected = false;
    private bool isHidden = false;
    private int openCount = 0;
    private int closedCount = 0;
    private int pendingCount = 0;

    public List<TreeNode> Children
    {
        get { return children; }
        set { children = value; }
    }
    public bool IsExpanded
    {
        get { return isExpanded; }
        set { isExpanded = value; }
    }
    public bool IsSelected
    {
        get { return isSelected; }
        set { isSelected = value; }
    }
    public bool IsHidden
    {
        get { return isHidden; }
        set { isHidden = value; }
    }
    public int OpenCount
    {
        get { return openCount; }
        set { openCount = value; }
    }
    public int ClosedCount
    {
        get { return closedCount; }
        set { closedCount = value; }
    }
    public int PendingCount
    {
        get { return pendingCount; }
        set { pendingCount = value; }
    }

    /// <summary>
    /// Passes only each node's Name and Stage on, so every copied item lands at this group's top
    /// level and raises this group's counters like a fresh add.
    /// </summary>
    public void CopyChildrenFrom(ItemGroup other)
    {
        foreach (TreeNode node in other.Children)
        {
            CreateItem(node.Name, node.Stage);
        }
    }

    public TreeNode CreateItem(string name, TreeNode.Stage2 stage)
    {
        return ResolveItem(null, name, stage);
    }

    /// <summary>
    /// Adds a status line; an Error stage sets IsExpanded, which HasErrors reports.
    /// </summary>
    public void AddStatus(string name, TreeNode.Stage2 stage)
    {
        CreateItem(name, stage);
    }

    public bool HasErrors
    {
        get { return isExpanded; }
    }

    /// <summary>
    /// Counting comes before the name check, so a name that StringChecker.IsNullOrEmpty accepts
    /// still counts: stage 2 with an empty name moves pendingCount from 0 to 1 and sets isExpanded,
    /// then returns null with nothing added.
    /// </summary>
    public TreeNode ResolveItem(TreeNode parent, string name, TreeNode.Stage2 stage)
    {
        TreeNode item = null;

        if (stage == (TreeNode.Stage2)2)
        {
            isExpanded = true;
            pendingCount++;
        }
        else if (stage == (TreeNode.Stage2)1)
        {
            isSelected = true;
            closedCount++;
        }
        else
        {
            // Any stage other than the two checked values lands here, so each call raises exactly
            // one of the three counters.
            openCount++;
        }

        if (!StringChecker.IsNullOrEmpty(name))
        {
            isHidden = true;
            item = new TreeNode(name, stage);
            // A null parent puts the node in this group's own list; otherwise it goes into
            // parent.Children.
            if (parent == null)
                children.Add(item);
            else
                parent.Children.Add(item);
        }

        return item;
    }
}
