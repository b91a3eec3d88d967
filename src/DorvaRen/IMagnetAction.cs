using AgentAttributeInCSharp;

namespace DorvaRen
{
    /// <summary>
    /// Adds nothing. MagnetAction binds any component type.
    /// </summary>
    public interface IMagnetAction : IBaseMagnetAction
    {
    }

}
