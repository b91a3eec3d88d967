/*
 * Exposes coil calculations to Lua on an agent. Both Lua-callable methods go through coil_action,
 * which resolves an ICoilMagnetAction from the container and forwards the call to it. A coil
 * component must first be attached by id through the inherited BindComponent, because an unbound
 * coil action returns 0 for both flux and voltage. The shared _action field is typed as the base
 * interface, so the coil-typed getter checks its runtime type.
 */
using AgentAttributeInCSharp;
using DorvaRen;
using ASETool;
using NLua;
using UnityEngine;
using Autofac;

namespace AgentSystemExtension
{
    public class AgentComponent_CoilMagnetAction : AgentComponent_MagnetAction
    {
        protected override IBaseMagnetAction action
        {
            get
            {
                if ( _action == null )
                {
                    _action = DependencyInjection.Container.Resolve<ICoilMagnetAction>();
                }
                return _action;
            }
        }

        private ICoilMagnetAction coil_action
        {
            get
            {
                // If _action holds another action type, it is replaced by a fresh coil action,
                // which starts unbound.
                if ( !( _action is ICoilMagnetAction ) )
                {
                    _action = DependencyInjection.Container.Resolve<ICoilMagnetAction>();
                }
                return _action as ICoilMagnetAction;
            }
        }

        /// <summary>
        /// 获取线圈区域在某个磁铁作用下的磁通量
        /// </summary>
        /// <param name="magId">磁场磁铁组件的ID</param>
        /// <param name="area">估算面积, 目前采用了均匀采样求和的方式计算面积</param>
        /// <param name="normal_direction">区域的法向量(当需要获取点的法向量时输入Zero)</param>
        /// <param name="sample_points">区域中采样点的位置列表, 多为局部坐标***</param>
        /// <returns>区域穿过的磁通量</returns>
        [AgentAttriInFunction( LuaAccess = LUAACCESSTYPE.CanBeUsed, FuncNetPro = FUNCNETPRO.Local )]
        public double GetCoilMagneticFlux(string magId, double area, Vector3 normal_direction ,LuaTable sample_points)
        {
            return coil_action.GetCoilMagneticFlux(magId, area, normal_direction, sample_points.LuaTable2Array<Vector3>());
        }

        /// <summary>
        /// 获取线圈经过一段时间磁通变化后产生的电压
        /// </summary>
        /// <param name="delta_flux">变化前后的磁通量之差</param>
        /// <param name="loop_count">线圈的匝数</param>
        /// <returns></returns>
        [AgentAttriInFunction( LuaAccess = LUAACCESSTYPE.CanBeUsed, FuncNetPro = FUNCNETPRO.Local )]
        public double GetCoilMagneticVoltage(double delta_flux, int loop_count)
        {
            // The time span is the last frame's duration, so the result matches a delta_flux
            // measured across that single frame.
            return coil_action.GetCoilMagneticVoltage(delta_flux, UnityEngine.Time.deltaTime, loop_count);
        }
    }
}
