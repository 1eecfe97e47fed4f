/*
 * Purge transfer; the base stores the Purge member name as its type.
 */
using BXFSDK.BXF;

namespace BXFSDK
{
    public class SDKPurgeTransfer : SDKTransferBase
    {
        public SDKPurgeTransfer() : base(TransferType.Purge.ToString())
        {
            
        }
    }
}
