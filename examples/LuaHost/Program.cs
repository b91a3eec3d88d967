/*
 * Runs the Lua script named by the first argument, with four globals (engine, magnet, coil and
 * probe), one agent component of each kind. Each component gets an owner Agent whose instance
 * table is made in the same Lua state. A LuaException is printed to standard error and gives exit
 * code 1; a script that finishes gives 0.
 */
using System;
using AgentSystem;
using AgentSystemExtension;
using NLua;
using NLua.Exceptions;

namespace LuaHost
{
    /// <summary>
    /// Does the agent host's part: one agent component of each kind in a Lua state, then the script.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            using ( var lua = new Lua() )
            {
                lua.LoadCLRPackage();
                // Lets the script make UnityEngine types such as Vector3 by name, as in Vector3(0,
                // 0, 0).
                lua.DoString("import('Stubs', 'UnityEngine')");
                lua["engine"] = Owned(lua, new AgentComponent_MagneticEngine());
                lua["magnet"] = Owned(lua, new AgentComponent_MagnetAction());
                lua["coil"] = Owned(lua, new AgentComponent_CoilMagnetAction());
                lua["probe"] = Owned(lua, new AgentComponent_MagnetProbeAction());
                try
                {
                    lua.DoFile(args[0]);
                    return 0;
                }
                catch ( LuaException e )
                {
                    // When the script's error comes from a CLR call, the inner exception carries
                    // the CLR message.
                    Console.Error.WriteLine(e.InnerException == null ? e.Message : e.InnerException.Message);
                    return 1;
                }
            }
        }

        private static AgentComponentBase Owned(Lua lua, AgentComponentBase component)
        {
            component.Owner = new Agent { insTable = (LuaTable)lua.DoString("return {}")[0] };
            return component;
        }
    }
}
