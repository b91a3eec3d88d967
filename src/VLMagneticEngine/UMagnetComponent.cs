using UnityEngine;

namespace VLMagneticEngine
{
    /// <summary>
    /// Its two pole tips face each other across a gap, so the field in the gap runs along direction.
    /// </summary>
    public class UMagnetComponent : BaseMagnetComponent
    {
        /// <summary>
        /// Unit vector across the gap, from the north tip to the south tip.
        /// </summary>
        public Vector3 direction = new Vector3(1, 0, 0);

        /// <summary>
        /// Metres between the tips.
        /// </summary>
        public float gap = 0.05f;

        public float strength = 100;

        public override MagnetComponentType Type
        {
            get
            {
                return MagnetComponentType.UMagnet;
            }
        }

        internal override Vector3 GetMagneticField(Vector3 pos)
        {
            var half = direction * (gap / 2);
            return PoleField(position - half, position + half, strength, pos);
        }
    }
}
