/// <summary>
/// A Unit subtype that declares no members of its own.
/// </summary>
public class Mercenary : Unit
{
}
