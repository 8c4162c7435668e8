/// <summary>
/// Abstract node: Update records the owner in CurrentOwner and then calls UpdateInternal, and Copy
/// delegates to CopyInternal.
/// </summary>
public abstract class BehaviorNode
{
	public object CurrentOwner;

	public NodeState Update(object owner)
	{
		CurrentOwner = owner;
		return UpdateInternal();
	}

	public BehaviorNode Copy()
	{
		return CopyInternal();
	}

	protected abstract NodeState UpdateInternal();

	protected abstract BehaviorNode CopyInternal();
}
