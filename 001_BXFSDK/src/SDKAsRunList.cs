/*
 * Holds as-run events in the shared event array of SDKScheduleBase and exposes them by index as
 * SDKAsRunEvent.
 */
namespace BXFSDK
{
    /// <summary>SDKAsRunList.</summary>
    public class SDKAsRunList : SDKScheduleBase
    {
        public SDKAsRunList()
        {
            // Initialize event array with 0; for avoiding nullreference.
            eVents = new SDKAsRunEvent[0];
        }

        /// <summary>イベント数とアクセスするとSDKEventを、アクセスすると配列を返す。</summary>
        /// <param name="index">index</param>
        public SDKAsRunEvent this[int index]
        {
            get
            {
                // An index out of range, or an element that is not an SDKAsRunEvent, gives null.
                return getEvent(index) as SDKAsRunEvent;
            }
            set
            {
                setEvent(index, value);
            }
        }

        public void AddAsRunEvent(SDKAsRunEvent Event)
        {
            Add(Event);
        }
    }

}
