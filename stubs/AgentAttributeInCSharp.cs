// Stand-in for the agent host's attributes (AgentAttributeInCSharp), which mark the members that
// Lua may call and that are replicated. They only carry their settings here.
using System;

namespace AgentAttributeInCSharp
{
    public enum LUAACCESSTYPE
    {
        CanBeUsed
    }

    public enum FUNCNETPRO
    {
        Local
    }

    [AttributeUsage( AttributeTargets.Method )]
    public class AgentAttriInFunctionAttribute : Attribute
    {
        public LUAACCESSTYPE LuaAccess { get; set; }
        public FUNCNETPRO FuncNetPro { get; set; }
    }

    [AttributeUsage( AttributeTargets.Property )]
    public class AgentAttriInPropertyAttribute : Attribute
    {
        public bool isreplicate { get; set; }
    }
}
