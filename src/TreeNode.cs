/*
 * Holds a named tree node with a stage, priority and replaceable child list; constructors derive
 * priority from the stage when none is given.
 */
using System.Collections.Generic;

public class TreeNode
{

	/// <summary>
	/// Information, Valid and Error share the values of Idle, Busy and Done, so comparisons treat
	/// each pair as one stage.
	/// </summary>
	public enum Stage2
	{
		Idle = 0,
		Busy = 1,
		Done = 2,
		Information = Idle,
		Valid = Busy,
		Error = Done
	}

	private string mvv;

	private int mvw = -1;

	public const int Unset = 0;

	public const int Pending = 1;

	public const int Complete = 2;

	private TreeNode.Stage2 mvx = Stage2.Idle;


	private List<TreeNode> mvy = new List<TreeNode>();

	public string Name
	{
		get { return mvv; }
		set { mvv = value; }
	}

	public int Priority
	{
		get { return mvw; }
		set { mvw = value; }
	}

	public Stage2 Stage
	{
		get { return mvx; }
		set { mvx = value; }
	}

	public List<TreeNode> Children
	{
		get { return mvy; }
		set { mvy = value; }
	}

	public TreeNode(string label, int priority, TreeNode.Stage2 stage)
	{
		Name = label;
		Stage = stage;

		// Passing -1 derives priority from the stage, so a Busy node gets 1; Stage must already be
		// set.
		if (priority == -1)
		{
			mvw = PriorityFromStage();
		}
		else
		{
			Priority = priority;
		}
	}

	public TreeNode(string label, TreeNode.Stage2 stage)
	{
		Name = label;
		Stage = stage;
		mvw = PriorityFromStage();
	}

	private int PriorityFromStage()
	{
		int result;

		if (Stage == Stage2.Idle)
		{
			result = 0;
		}
		else if (Stage == Stage2.Busy)
		{
			result = 1;
		}
		else if (Stage == Stage2.Done)
		{
			result = 2;
		}
		else
		{
			// Values outside 0 to 2, reachable through casts, get priority 0.
			result = 0;
		}
		return result;
	}
}
