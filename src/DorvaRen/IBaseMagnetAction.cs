/*
 * Common contract of the magnet actions: bind a component by id, then read its id, type and
 * properties.
 */
using AgentAttributeInCSharp;
using Autofac;

namespace DorvaRen
{
    public interface IBaseMagnetAction
    {
        string ID
        {
            get;
        }

        int Type
        {
            get;
        }

        string Properties
        {
            get;
            set;
        }

        bool BindComponent(string compId);
    }

}
