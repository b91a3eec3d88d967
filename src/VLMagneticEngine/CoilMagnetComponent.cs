using ASETool;
using UnityEngine;
using VLMagneticEngine.Common;

namespace VLMagneticEngine
{
    public class CoilMagnetComponent : BaseMagnetComponent
    {
        public Vector3 normal = new Vector3(0, 0, 1);

        public override MagnetComponentType Type
        {
            get
            {
                return MagnetComponentType.Coil;
            }
        }

        /// <summary>
        /// The flux of one magnet's field alone: area times the mean of B·n over the sample points,
        /// which are local to the coil. n is normal_direction, or the coil's normal when that is
        /// Vector3.zero.
        /// </summary>
        public double GetCoilMagneticFlux(string magId, double area, Vector3 normal_direction, Vector3[] sample_points)
        {
            var magnet = Singleton<MagneticEngine>.Instance.GetComponent(magId);
            if ( magnet == null )
            {
                ColoredLogger.LogError(Color.cyan, "CoilMagnetComponent.GetCoilMagneticFlux: magnet {0} not found", magId);
                return 0;
            }

            var n = Vector3.Normalize(normal_direction.Equals(Vector3.zero) ? normal : normal_direction);
            double sum = 0;
            foreach ( var point in sample_points )
            {
                sum += Vector3.Dot(magnet.GetMagneticField(position + point), n);
            }
            return area * sum / sample_points.Length;
        }

        /// <summary>
        /// Faraday's law.
        /// </summary>
        public double GetCoilMagneticVoltage(double delta_flux, double delta_time, int loop_count)
        {
            return -loop_count * delta_flux / delta_time;
        }
    }
}
