/*
 * Lets Lua scripts on an agent bind a magnet component by id and read or change it. Each member
 * forwards to the action getter, which resolves an IMagnetAction from the container on first use
 * and keeps it in _action. Subclasses override the getter to resolve a more specific action, so
 * these same members then use that subclass's action.
 */
using AgentAttributeInCSharp;
using DorvaRen;
using System;
using Autofac;
using AgentSystem;

namespace AgentSystemExtension
{
    public class AgentComponent_MagnetAction : AgentComponentBase
    {
        protected IBaseMagnetAction _action;

        protected virtual IBaseMagnetAction action
        {
            get
            {
                if ( _action == null )
                {
                    _action = DependencyInjection.Container.Resolve<IMagnetAction>();
                }
                return _action;
            }
        }

        [AgentAttriInFunction( LuaAccess = LUAACCESSTYPE.CanBeUsed, FuncNetPro = FUNCNETPRO.Local )]
        public bool BindComponent(string id)
        {
            return action.BindComponent(id);
        }


        [AgentAttriInProperty( isreplicate = true )]
        public string ID
        {
            get
            {
                return action.ID;
            }
        }

        [AgentAttriInProperty( isreplicate = true )]
        public int Type
        {
            get
            {
                return action.Type;
            }
        }

        /// <summary>
        /// Setting is ignored, with an error logged, until BindComponent has succeeded.
        /// </summary>
        [AgentAttriInProperty( isreplicate = true )]
        public string Properties
        {
            get
            {
                return action.Properties;
            }
            set
            {
                action.Properties = value;
            }
        }

    }

}
