using BXF = BXFSDK.BXF;

namespace BXFSDK
{
    /// <summary>BxfMessageBxfQueryResponse と SDKQueryResponse の変換クラス。</summary>
    public class SDKQueryResponseConverter : BasicLib
    {
        #region BXF -> SDK
        /// <summary>
        /// BxfMessageBxfQueryResponse を SDKQueryResponse に変換する。
        /// </summary>
        /// <param name="bxfQueryResponse">BxfMessageBxfQueryResponse.</param>
        public SDKQueryResponse ToSDK(BXF.BxfMessageBxfQueryResponse bxfQueryResponse)
        {
            // A new empty response is returned and the BXF message is not read.
            return new SDKQueryResponse();
        }
        #endregion

        #region SDK -> BXF
        /// <summary>
        /// SDKQueryResponse を BxfMessageBxfQueryResponse に変換する。
        /// </summary>
        /// <param name="sdkQueryResponse">SDKQueryResponse.</param>
        public BXF.BxfMessageBxfQueryResponse ToSDK(SDKQueryResponse sdkQueryResponse)
        {
            return new BXF.BxfMessageBxfQueryResponse();
        } 
        #endregion
    }
}
