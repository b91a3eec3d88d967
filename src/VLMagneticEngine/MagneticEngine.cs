using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace VLMagneticEngine
{
    /// <summary>
    /// Keeps the components by id. After a component is created, changed or destroyed, every probe
    /// reads the field at its position again.
    /// </summary>
    public class MagneticEngine
    {
        private readonly Dictionary<string, BaseMagnetComponent> components = new Dictionary<string, BaseMagnetComponent>();

        public T CreateComponent<T>() where T : BaseMagnetComponent, new()
        {
            var comp = new T();
            comp.Id = Guid.NewGuid().ToString("N");
            components.Add(comp.Id, comp);
            UpdateProbes();
            return comp;
        }

        public BaseMagnetComponent GetComponent(string id)
        {
            BaseMagnetComponent comp;
            components.TryGetValue(id, out comp);
            return comp;
        }

        public bool DestroyComponent(string id)
        {
            if ( !components.Remove(id) )
                return false;
            UpdateProbes();
            return true;
        }

        /// <summary>
        /// The sum of the fields of every magnet at a world position, in tesla.
        /// </summary>
        public Vector3 GetMagneticField(Vector3 pos)
        {
            var field = Vector3.zero;
            foreach ( var comp in components.Values )
            {
                field += comp.GetMagneticField(pos);
            }
            return field;
        }

        internal void UpdateProbes()
        {
            // A probe's callback may create or destroy components, so the probes are copied first.
            foreach ( var probe in components.Values.OfType<MagnetProbeComponent>().ToList() )
            {
                probe.Read(GetMagneticField(probe.position));
            }
        }
    }
}
