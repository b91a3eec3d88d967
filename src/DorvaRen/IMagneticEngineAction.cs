/*
 * Engine-wide operations needing no bound component: create or destroy components, sample the
 * field, compute a deflection angle.
 */
using AgentAttributeInCSharp;
using UnityEngine;

namespace DorvaRen
{
    public interface IMagneticEngineAction
    {
        string CreateMagnetComponent(int compType, string properties);

        bool DestroyMagnetComponent(string compId);

        Vector3 GetMagneticField(Vector3 pos);

        double GetRotationAngle(double B, double length, double current, double mass);
    }
}
