/*
 * Lets Lua scripts on an agent receive field changes from a magnet probe component.
 * BindMagnetChangeFunction wraps the Lua function in a C# callback and hands it to the probe
 * action, which attaches it to the bound probe. The wrapper calls the Lua function with the
 * owner's instance table, the probe id and the field vector. The probe must be bound through the
 * inherited BindComponent first, because the probe action only attaches callbacks to a bound
 * probe.
 */
using AgentAttributeInCSharp;
using DorvaRen;
using ASETool;
using NLua;
using UnityEngine;
using Autofac;

namespace AgentSystemExtension
{
    public class AgentComponent_MagnetProbeAction : AgentComponent_MagnetAction
    {
        private System.Action<string, Vector3> changeCallback;

        //磁场变化的回调函数注册。回调函数返回值："磁探针组件Id", "磁场强度"
        [AgentAttriInFunction( LuaAccess = LUAACCESSTYPE.CanBeUsed, FuncNetPro = FUNCNETPRO.Local )]
        public void BindMagnetChangeFunction(LuaFunction cb)
        {
            // A null function is ignored, and any earlier callback stays attached.
            if ( cb != null )
            {
                // The wrapper is kept, so binding again replaces the earlier function.
                if ( changeCallback != null )
                    UnregisterMagnetChangeCallback(changeCallback);
                System.Action<string, Vector3> callback = (id, value) =>
                {
                    ColoredLogger.LogDebug(Color.cyan, "MagneticEngine <<<=== MagnetProbeAction.MagneticChangeCallback: Field = {0}, Id = {1}", value.ToString("G4"),id);
                    cb.Call(Owner.insTable,id, value);
                };
                RegisterMagnetChangeCallback(callback);
                changeCallback = callback;
            }
        }

        public void RegisterMagnetChangeCallback(System.Action<string, Vector3> callback)
        {
            probe.RegisterMagnetChangeCallback(callback);
        }

        public void UnregisterMagnetChangeCallback(System.Action<string, Vector3> callback)
        {
            probe.UnregisterMagnetChangeCallback(callback);
        }

        protected override IBaseMagnetAction action
        {
            get
            {
                if ( _action == null )
                {
                    _action = DependencyInjection.Container.Resolve<IMagnetProbeAction>();
                }
                return _action;
            }
        }

        private IMagnetProbeAction probe
        {
            get
            {
                if ( _action == null )
                {
                    _action = DependencyInjection.Container.Resolve<IMagnetProbeAction>();
                }
                // If _action holds another action type, the cast yields null.
                return _action as IMagnetProbeAction;
            }
        }

    }

}
