using System;
using UnityEngine;

namespace VLMagneticEngine
{
    public class MagnetProbeComponent : BaseMagnetComponent
    {
        private Vector3 field;

        /// <summary>
        /// Raised with the probe id and the new field when the field at the probe changes.
        /// </summary>
        public event Action<string, Vector3> OnMagnetChangedEvent;

        public override MagnetComponentType Type
        {
            get
            {
                return MagnetComponentType.Probe;
            }
        }

        internal void Read(Vector3 value)
        {
            if ( value.Equals(field) )
                return;
            field = value;
            if ( OnMagnetChangedEvent != null )
                OnMagnetChangedEvent(Id, value);
        }
    }
}
