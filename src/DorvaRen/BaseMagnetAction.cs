/*
 * Holds the component bound by a subclass's BindComponent and exposes its id, type and fields as
 * JSON. Until a bind succeeds, ID is empty, Type is -1 and Properties reads as empty, while writes
 * are rejected with an error. Writes pass the JSON to the component's Change, the same call used
 * when a component is created with properties.
 */
using VLMagneticEngine;
using UnityEngine;
using ASETool;
using Newtonsoft.Json;

namespace DorvaRen
{
    public abstract class BaseMagnetAction : IBaseMagnetAction
    {
        protected BaseMagnetComponent bmComp;

        public abstract bool BindComponent(string compId);

        public string ID
        {
            get
            {
                if ( bmComp != null )
                    return bmComp.Id;
                return "";
            }
        }

        public int Type
        {
            get
            {
                if ( bmComp != null )
                    return (int)bmComp.Type;
                return -1;
            }
        }

        public string Properties
        {
            // The bound component's fields in the keys that Change reads.
            get
            {
                if ( bmComp != null )
                    return JsonConvert.SerializeObject(bmComp);
                return "";
            }
            set
            {
                // An empty string is rejected even when a component is bound.
                if ( string.IsNullOrEmpty(value) )
                {
                    ColoredLogger.LogError(Color.cyan, "MagnetAction.Properties: value is null or empty");
                    return;
                }
                if ( bmComp != null )
                {
                    ColoredLogger.LogDebug(Color.cyan, "MagneticEngine ===>>> MagnetAction.Properties = {0}, Id = {1}", value,ID);
                    bmComp.Change(value);
                }
                else
                    ColoredLogger.LogError(Color.cyan, "MagnetAction.Properties: BindComponent First!");
            }
        }
    }

}
