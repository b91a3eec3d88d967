/*
 * Binds any component the shared magnetic engine returns for an id, with no type check, so it can
 * hold bar, U, coil or probe components alike.
 */
using Autofac;
using VLMagneticEngine;
using VLMagneticEngine.Common;
using UnityEngine;
using ASETool;

namespace DorvaRen
{
    [Register( Singleton = false )]
    public class MagnetAction : BaseMagnetAction, IMagnetAction
    {
        public override bool BindComponent(string id)
        {
            if ( string.IsNullOrEmpty(id) )
            {
                ColoredLogger.LogError(Color.cyan, "MagnetAction.BindComponent: id is null or empty");
                return false;
            }

            // On an unknown id, the earlier binding, if any, is kept.
            var comp = Singleton<MagneticEngine>.Instance.GetComponent(id);
            if ( comp != null )
            {
                bmComp = comp;
                return true;
            }
            else
            {
                ColoredLogger.LogError(Color.cyan, "MagnetAction.BindComponent: GetComponent id {0} Failed", id);
                return false;
            }
        }
    }

}
