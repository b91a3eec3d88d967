using AgentAttributeInCSharp;

namespace DorvaRen
{
    /// <summary>
    /// Adds nothing. The shown implementation binds any component type.
    /// </summary>
    public interface IMagnetAction : IBaseMagnetAction
    {
    }

}
