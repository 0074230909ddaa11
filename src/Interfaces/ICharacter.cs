namespace Interfaces
{
    /// <summary>
    /// Marks a component that holds a character's stats; nothing calls members through it.
    /// </summary>
    public interface ICharacter
    {
    }
}
