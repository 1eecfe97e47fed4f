/*
 * Typed list of dub transfers. The indexer's as-cast gives null for an out-of-range index or a
 * non-dub entry.
 */
using BXFSDK.BXF;

namespace BXFSDK
{
    public class SDKDubList : SDKTransferList
    {
        public void AddDubTransfer(SDKDubTransfer transfer)
        {
            this.AddTransfer(transfer);
        }
        

        public SDKDubTransfer this[int index]
        {
            get { return getTransfer(index) as SDKDubTransfer; }
            set { setTransfer(index, value); }
        }
    }
}
