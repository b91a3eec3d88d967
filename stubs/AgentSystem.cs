// Stand-in for the agent host (AgentSystem), which is not rebuilt here: an agent owns components
// and has a Lua instance table.
using NLua;

namespace AgentSystem
{
    public class Agent
    {
        public LuaTable insTable;
    }

    public class AgentComponentBase
    {
        public Agent Owner { get; set; }
    }
}
