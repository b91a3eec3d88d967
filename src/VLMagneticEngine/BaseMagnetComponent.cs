using Newtonsoft.Json;
using UnityEngine;
using VLMagneticEngine.Common;

namespace VLMagneticEngine
{
    /// <summary>
    /// The values are the compType numbers of IMagneticEngineAction.
    /// </summary>
    public enum MagnetComponentType
    {
        BarMagnet = 1,
        UMagnet = 2,
        Coil = 3,
        Probe = 4
    }

    /// <summary>
    /// Its public fields are its properties: Change sets them from a JSON object.
    /// </summary>
    public abstract class BaseMagnetComponent
    {
        [JsonIgnore]
        public string Id { get; internal set; }

        [JsonIgnore]
        public abstract MagnetComponentType Type { get; }

        /// <summary>
        /// World position in metres.
        /// </summary>
        public Vector3 position;

        /// <summary>
        /// Keys that the component lacks are ignored.
        /// </summary>
        public void Change(string properties)
        {
            JsonConvert.PopulateObject(properties, this);
            Singleton<MagneticEngine>.Instance.UpdateProbes();
        }

        /// <summary>
        /// Coils and probes add no field.
        /// </summary>
        internal virtual Vector3 GetMagneticField(Vector3 pos)
        {
            return Vector3.zero;
        }

        /// <summary>
        /// The field of a north pole of strength q (A·m) and a south pole of strength -q.
        /// </summary>
        protected static Vector3 PoleField(Vector3 north, Vector3 south, float q, Vector3 pos)
        {
            return PoleField(north, q, pos) + PoleField(south, -q, pos);
        }

        /// <summary>
        /// B = μ0/4π · q · r / |r|³, with r from the pole to pos.
        /// </summary>
        private static Vector3 PoleField(Vector3 pole, float q, Vector3 pos)
        {
            var r = pos - pole;
            var distance = Vector3.Magnitude(r);
            return r * (1e-7f * q / (distance * distance * distance));
        }
    }
}
