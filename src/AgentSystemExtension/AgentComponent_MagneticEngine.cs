/*
 * Exposes the magnetic engine to Lua on an agent: creating and destroying magnet components,
 * sampling the field at a world point and computing a deflection angle. Every call forwards to an
 * IMagneticEngineAction resolved from the container on first use. That action is cached in its own
 * _action field, separate from the per-component magnet actions. Ids returned by
 * CreateMagnetComponent are the ones the magnet action components later pass to BindComponent.
 */
using AgentAttributeInCSharp;
using DorvaRen;
using UnityEngine;
using Autofac;
using AgentSystem;

namespace AgentSystemExtension
{
    public class AgentComponent_MagneticEngine : AgentComponentBase
    {
        private IMagneticEngineAction _action;

        private IMagneticEngineAction action
        {
            get
            {
                if ( _action == null )
                {
                    _action = DependencyInjection.Container.Resolve<IMagneticEngineAction>();
                }
                return _action;
            }
        }

        /// <summary>
        /// 创建一个磁铁组件
        /// </summary>
        /// <param name="compType">组件种类</param>
        /// <param name="properties">属性json</param>
        /// <returns></returns>
        [AgentAttriInFunction( LuaAccess = LUAACCESSTYPE.CanBeUsed, FuncNetPro = FUNCNETPRO.Local )]
        public string CreateMagnetComponent(int compType, string properties)
        {
            // compType 1 to 4 selects bar, U, coil or probe; any other value yields an empty
            // string.
            return action.CreateMagnetComponent(compType, properties);
        }

        /// <summary>
        /// 注销磁场组件
        /// </summary>
        /// <param name="compId">Id</param>
        [AgentAttriInFunction( LuaAccess = LUAACCESSTYPE.CanBeUsed, FuncNetPro = FUNCNETPRO.Local )]
        public bool DestroyMagnetComponent(string compId)
        {
            return action.DestroyMagnetComponent(compId);
        }

        /// <summary>
        /// 获取指定坐标的磁场强度
        /// </summary>
        /// <param name="pos">世界坐标系坐标</param>
        /// <returns></returns>
        [AgentAttriInFunction( LuaAccess = LUAACCESSTYPE.CanBeUsed, FuncNetPro = FUNCNETPRO.Local )]
        public Vector3 GetMagneticField(Vector3 pos)
        {
            return action.GetMagneticField(pos);
        }

        /// <summary>
        /// Returns the angle in degrees; the formula is in MagneticEngineAction.
        /// </summary>
        [AgentAttriInFunction( LuaAccess = LUAACCESSTYPE.CanBeUsed, FuncNetPro = FUNCNETPRO.Local )]
        public double GetRotationAngle(double B, double length, double current, double mass)
        {
            return action.GetRotationAngle(B,length,current,mass);
        }

    }
}
