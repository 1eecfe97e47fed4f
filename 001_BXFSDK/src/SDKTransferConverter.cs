/*
 * Converts between the BXF ContentTransfer and the SDK transfer classes. Going in, it picks
 * SDKDubTransfer or SDKPurgeTransfer from the BXF transfer type; going out, it sets the type from
 * the runtime class. Both directions copy the transfer id, the program or non-program content
 * through SDKContentConverter, and the source and destination media through
 * SDKTransferMediaConverter.
 */
using System;
using BXFSDK.BXF;

namespace BXFSDK
{
    public class SDKTransferConverter : BasicLib
    {
        /// <summary>
        /// Convert the BXF ContentTransfer to SDK Transfer object
        /// </summary>
        /// <param name="contentTransfer"></param>
        /// <param name="originMessageId"></param>
        /// <returns></returns>
        public SDKTransferBase ToSDK(ContentTransfer contentTransfer, Guid originMessageId)
        {
            if (contentTransfer == null) return null;
            // Only Duplication and Purge map to an SDK class. Any other transfer type leaves
            // retVal null, and the method returns null.
            SDKTransferBase retVal = null;
            //Dub
            if (contentTransfer.transferType == TransferType.Duplication) retVal = new SDKDubTransfer();
            //Purge
            if (contentTransfer.transferType == TransferType.Purge) retVal = new SDKPurgeTransfer();
            //Common
            if (retVal != null)
            {
                retVal.OriginMessageId = originMessageId;
                // The id passes through ShortUID before parsing. If the result is not a valid
                // GUID, TryParse leaves TransferId as Guid.Empty.
                Guid.TryParse(ShortUID(contentTransfer.transferId), out retVal.TransferId);
                //content
                ProgramContent programContent = contentTransfer.Content.Item as ProgramContent;
                NonProgramContent nonProgramContent = contentTransfer.Content.Item as NonProgramContent;
                if (programContent != null) retVal.Program_Content = new SDKContentConverter().ToSDK(programContent.ContentMetaData);
                if (nonProgramContent != null)
                {
                    retVal.NonProgram_Content = new SDKContentConverter().ToSDK(nonProgramContent.ContentMetaData);
                    // SpotType is read only when both Details and SpotType are present; otherwise
                    // the spot type stays empty.
                    retVal.NonProgram_SpotType = isObj(nonProgramContent.Details) && isObj(nonProgramContent.Details.SpotType) ? nonProgramContent.Details.SpotType.Value : string.Empty;
                }
                //media
                var converter = new SDKTransferMediaConverter();
                retVal.Source = converter.ToSDK(contentTransfer.Source.Media);
                // A missing Destination gives an empty array rather than null, and ToBXF sizes its
                // own array from this one.
                int l = isObj(contentTransfer.Destination) ? contentTransfer.Destination.Length : 0;
                retVal.Destination = new SDKTransferMedia[l];
                for (int i = 0; i < l; i++) retVal.Destination[i] = converter.ToSDK(contentTransfer.Destination[i].Media);
            }
            return retVal;
        }

        /// <summary>
        /// Convert the SDK Transfer object to BXF content transfer
        /// </summary>
        /// <param name="sdkContentTransfer"></param>
        /// <returns></returns>
        public ContentTransfer ToBXF(SDKTransferBase sdkContentTransfer)
        {
            if (sdkContentTransfer == null) return null;
            var bxfContentTransfer = new ContentTransfer();
            bxfContentTransfer.Content = new Content();
            // The GUID's string form passes through LongUID before being stored as the BXF
            // transfer id.
            bxfContentTransfer.transferId = LongUID(sdkContentTransfer.TransferId.ToString());
            // The BXF transfer type follows the runtime class of the SDK object.
            if (sdkContentTransfer as SDKDubTransfer != null) bxfContentTransfer.transferType = TransferType.Duplication;
            if (sdkContentTransfer as SDKPurgeTransfer != null) bxfContentTransfer.transferType = TransferType.Purge;

            if (sdkContentTransfer.Program_Content != null)
            {
                var programContent = new ProgramContent();
                programContent.ContentMetaData = new SDKContentConverter().ToBXF(sdkContentTransfer.Program_Content);
                bxfContentTransfer.Content.Item = programContent;
            }
            // If both content fields are set, the non-program content is assigned last and
            // replaces the program content in Content.Item. Details and SpotType are always
            // written here, even with an empty spot type.
            if (sdkContentTransfer.NonProgram_Content != null)
            {
                var nonprogramContent = new NonProgramContent();
                nonprogramContent.ContentMetaData = new SDKContentConverter().ToBXF(sdkContentTransfer.NonProgram_Content);
                nonprogramContent.Details = new NonProgramDetail();
                nonprogramContent.Details.SpotType = new NonProgramDetailSpotType();
                nonprogramContent.Details.SpotType.Value = sdkContentTransfer.NonProgram_SpotType;
                bxfContentTransfer.Content.Item = nonprogramContent;
            }

            var converter = new SDKTransferMediaConverter();
            // Source is always wrapped, so a null SDK source gives a Source with no Media.
            bxfContentTransfer.Source = new ContentTransferSource();
            bxfContentTransfer.Source.Media = converter.ToBXF(sdkContentTransfer.Source);
            // Destination must be an array; ToSDK always supplies one, empty when the BXF transfer
            // had none.
            bxfContentTransfer.Destination = new ContentTransferDestination[sdkContentTransfer.Destination.Length];
            for (int i = 0; i < bxfContentTransfer.Destination.Length; i++)
            {
                bxfContentTransfer.Destination[i] = new ContentTransferDestination();
                bxfContentTransfer.Destination[i].Media = converter.ToBXF(sdkContentTransfer.Destination[i]);
            }
            return bxfContentTransfer;
        }
    }
}
