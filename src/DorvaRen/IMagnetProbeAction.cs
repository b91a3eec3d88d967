/*
 * Adds attaching and detaching change handlers, each taking a string id and a field vector.
 */
using AgentAttributeInCSharp;
using System;
using UnityEngine;

namespace DorvaRen
{
    public interface IMagnetProbeAction : IBaseMagnetAction
    {
        void RegisterMagnetChangeCallback(Action<string, Vector3> callback);
        void UnregisterMagnetChangeCallback(Action<string, Vector3> callback);
    }

}
