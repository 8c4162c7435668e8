/// <summary>
/// Marked serializable, with no fields or methods.
/// </summary>
[System.Serializable]
public class MercenaryBehaviorInfos
{
}
