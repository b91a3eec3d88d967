using UnityEngine;

namespace VLMagneticEngine
{
    public class BarMagnetComponent : BaseMagnetComponent
    {
        /// <summary>
        /// Unit vector from the south pole to the north pole.
        /// </summary>
        public Vector3 direction = new Vector3(1, 0, 0);

        /// <summary>
        /// Metres between the poles.
        /// </summary>
        public float length = 0.1f;

        public float strength = 100;

        public override MagnetComponentType Type
        {
            get
            {
                return MagnetComponentType.BarMagnet;
            }
        }

        internal override Vector3 GetMagneticField(Vector3 pos)
        {
            var half = direction * (length / 2);
            return PoleField(position + half, position - half, strength, pos);
        }
    }
}
