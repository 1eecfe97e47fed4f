/*
 * One transfer medium: optional baseband or TS parts and locations, all held as XML strings.
 */
namespace BXFSDK
{
    public class SDKTransferMedia : BasicLib
    {
        public SDKTransferMedia_BaseBand BaseBand;
        public SDKTransferMedia_PrecompressedTS PrecomressedTS;
        public SDKTransferMedia_Location[] Location = new SDKTransferMedia_Location[] { };
    }
}
