/*
 * Typed list of purge transfers. The indexer's as-cast gives null for an out-of-range index or a
 * non-purge entry.
 */
using BXFSDK.BXF;

namespace BXFSDK
{
    public class SDKPurgeList : SDKTransferList
    {
        public void AddPurgeTransfer(SDKPurgeTransfer transfer)
        {
            this.AddTransfer(transfer);
        }

        public SDKPurgeTransfer this[int index]
        {
            get { return getTransfer(index) as SDKPurgeTransfer; }
            set { setTransfer(index, value); }
        }
    }
}
