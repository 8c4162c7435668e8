public abstract class UnitAnimation
{
	/// <summary>
	/// Advances the animation by deltaTime on the unit; true once it is over.
	/// </summary>
	public abstract bool Update(Unit unit, float deltaTime);
}
