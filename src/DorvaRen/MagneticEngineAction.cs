/*
 * Carries out engine-wide requests against the engine from Singleton<MagneticEngine>.Instance,
 * which the magnet actions also use to look components up, so an id returned here can be bound
 * later.
 */
using VLMagneticEngine;
using VLMagneticEngine.Common;
using UnityEngine;
using ASETool;
using Autofac;
using System;

namespace DorvaRen
{
    [Register( Singleton = true )]
    public class MagneticEngineAction : IMagneticEngineAction
    {
        internal readonly MagneticEngine magnetic = Singleton<MagneticEngine>.Instance;

        public string CreateMagnetComponent(int compType, string properties)
        {
            ColoredLogger.LogDebug(Color.cyan, "MagneticEngine ===>>> MagneticEngineAction.CreateMagnetComponent: compType = {0}, properties = {1}", compType, properties);
            BaseMagnetComponent comp = null;
            switch ( compType )
            {
                case 1:
                    comp = magnetic.CreateComponent<BarMagnetComponent>();
                    break;
                case 2:
                    comp = magnetic.CreateComponent<UMagnetComponent>();
                    break;
                case 3:
                    comp = magnetic.CreateComponent<CoilMagnetComponent>();
                    break;
                case 4:
                    comp = magnetic.CreateComponent<MagnetProbeComponent>();
                    break;
                default:
                    ColoredLogger.LogError(Color.cyan, "MagneticEngineAction.CreateMagnetComponent: compType {0} not supported", compType);
                    return "";
            }

            // With no properties, the component keeps the values CreateComponent gave it;
            // otherwise the JSON is applied through Change.
            if ( !string.IsNullOrEmpty(properties) )
            {
                comp.Change(properties);
            }

            return comp.Id;
        }

        public bool DestroyMagnetComponent(string compId)
        {
            ColoredLogger.LogDebug(Color.cyan, "MagneticEngine ===>>> MagneticEngineAction.DestroyComponent: compId = {0}",compId);
            return magnetic.DestroyComponent(compId);
        }

        public Vector3 GetMagneticField(Vector3 pos)
        {
            return magnetic.GetMagneticField(pos);
        }

        public double GetRotationAngle(double B, double length, double current, double mass)
        {
            // B is reused as the tangent of the angle: B·length·current over mass·9.8. Example: B
            // 0.5, length 0.2, current 9.8 and mass 0.1 give 0.98/0.98 = 1, so Atan returns 45
            // degrees. With mass 0 the division gives an infinity and the result is ±90, or NaN
            // when the numerator is also 0.
            B = B * length * current / (mass * 9.8);
            return Math.Atan(B) * Mathf.Rad2Deg;
        }
    }
}
