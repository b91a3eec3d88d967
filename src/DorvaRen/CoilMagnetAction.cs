/*
 * Binds a coil component from the shared magnetic engine by id and forwards flux and voltage
 * calculations to it. The coil is kept in two fields: bmComp for the inherited id, type and
 * properties, and cmComp for the coil calculations. Both calculations return 0 while no coil is
 * bound.
 */
using Autofac;
using VLMagneticEngine;
using VLMagneticEngine.Common;
using UnityEngine;
using ASETool;

namespace DorvaRen
{
    [Register( Singleton = false )]
    public class CoilMagnetAction : BaseMagnetAction, ICoilMagnetAction
    {
        private CoilMagnetComponent cmComp;

        public override bool BindComponent(string id)
        {
            if ( string.IsNullOrEmpty(id) )
            {
                ColoredLogger.LogError(Color.cyan, "CoilMagnetAction.BindComponent: id is null or empty");
                return false;
            }

            // The cast yields null when the id is unknown or names a non-coil component, so the
            // bind fails and any earlier binding is kept.
            var coil = Singleton<MagneticEngine>.Instance.GetComponent(id) as CoilMagnetComponent;
            if ( coil != null )
            {
                bmComp = coil;
                cmComp = coil;
                return true;
            }
            else
            {
                ColoredLogger.LogError(Color.cyan, "CoilMagnetAction.BindComponent id {0} Failed",id);
                return false;
            }
        }

        public double GetCoilMagneticFlux(string magId, double area, Vector3 normal_direction, Vector3[] sample_points)
        {
            // An empty magnet id returns 0 before the coil is consulted.
            if ( string.IsNullOrEmpty(magId) )
            {
                ColoredLogger.LogError(Color.cyan, "CoilMagnetAction.GetCoilMagneticFlux: magId is null or empty");
                return 0;
            }
            
            var res = cmComp == null ? 0 : cmComp.GetCoilMagneticFlux(magId,area,normal_direction,sample_points);
            ColoredLogger.LogDebug(Color.cyan, "MagneticEngine <<<=== CoilMagnetFlux = {0}",res.ToString());
            return res;
        }

        public double GetCoilMagneticVoltage(double delta_flux, double delta_time, int loop_count)
        {
            var res = cmComp == null ? 0 : cmComp.GetCoilMagneticVoltage(delta_flux,delta_time,loop_count);
            ColoredLogger.LogDebug(Color.cyan, "MagneticEngine <<<=== CoilMagneticVoltage = {0}", res.ToString());
            return res;
        }

    }

}
