/*
 * Binds a magnet probe component by id and attaches or detaches change handlers on its
 * OnMagnetChangedEvent. Handlers can only be attached or detached while a probe is bound;
 * otherwise an error is logged and nothing changes.
 */
using Autofac;
using VLMagneticEngine;
using VLMagneticEngine.Common;
using UnityEngine;
using ASETool;

namespace DorvaRen
{
    [Register( Singleton = false )]
    class MagnetProbeAction : BaseMagnetAction, IMagnetProbeAction
    {
        private MagnetProbeComponent probe;

        public override bool BindComponent(string id)
        {
            if ( string.IsNullOrEmpty(id) )
            {
                ColoredLogger.LogError(Color.cyan, "MagnetProbeAction.BindComponent: id is null or empty");
                return false;
            }

            // A missing id or a component of another type gives null, so the bind fails and the
            // earlier probe stays.
            var found = Singleton<MagneticEngine>.Instance.GetComponent(id) as MagnetProbeComponent;
            if ( found != null )
            {
                this.bmComp = found;
                probe = found;
                return true;
            }
            else
            {
                ColoredLogger.LogError(Color.cyan, "MagnetProbeAction.BindComponent id {0} Failed",id);
                return false;
            }
        }

        /// <summary>
        /// Handlers stay on the probe they were added to; after a rebind, Unregister works on the
        /// new probe instead.
        /// </summary>
        public void RegisterMagnetChangeCallback(System.Action<string, Vector3> callback)
        {
            if ( probe != null )
                probe.OnMagnetChangedEvent += callback;
            else
                ColoredLogger.LogError(Color.cyan, "MagnetProbeAction.RegisterMagnetChangeCallback: BindComponent First!");
        }

        public void UnregisterMagnetChangeCallback(System.Action<string, Vector3> callback)
        {
            if ( probe != null )
                probe.OnMagnetChangedEvent -= callback;
            else
                ColoredLogger.LogError(Color.cyan, "MagnetProbeAction.UnregisterMagnetChangeCallback: BindComponent First!");
        }
    }

}
