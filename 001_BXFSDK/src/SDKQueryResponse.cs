/*
 * Declares a query response type that carries no data.
 */
namespace BXFSDK
{
    ///<summary>SDKQueryResponse.</summary>
    public class SDKQueryResponse
    {
        public SDKQueryResponse()
        {

        }

    }
}
