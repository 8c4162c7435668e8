/// <summary>
/// The result of a node; Success is its only value.
/// </summary>
public enum NodeState
{
	Success
}
