/*
 * Dub transfer; the base stores the Duplication member name as its type.
 */
using BXFSDK.BXF;

namespace BXFSDK
{
    public class SDKDubTransfer : SDKTransferBase
    {
        public SDKDubTransfer() : base(TransferType.Duplication.ToString())
        {
            
        }
    }
}
