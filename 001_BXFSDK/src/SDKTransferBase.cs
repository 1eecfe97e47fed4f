using System;

namespace BXFSDK
{
    /// <summary>
    /// Fields shared by duplication and purge transfers. The subclass fixes the type name passed to
    /// the constructor.
    /// </summary>
    public abstract class SDKTransferBase
    {
        /// <summary>
        /// the message Id that holds this sdk object
        /// </summary>
        public Guid OriginMessageId;
        /// <summary>
        /// the transfer Id
        /// </summary>
        public Guid TransferId;
        /// <summary>
        /// the source medias
        /// </summary>
        public SDKTransferMedia Source;
        /// <summary>
        /// the destination medias
        /// </summary>
        public SDKTransferMedia[] Destination;
        /// <summary>
        /// the program metadata
        /// </summary>
        public SDKContent Program_Content;
        /// <summary>
        /// the non-program metadata
        /// </summary>
        public SDKContent NonProgram_Content;
        /// <summary>
        /// type, internal use only
        /// </summary>
        private string transferType = string.Empty;
        /// <summary>
        /// the non-program ad type
        /// </summary>
        public string NonProgram_AdType = string.Empty;
        /// <summary>
        /// the non-program spot type
        /// </summary>
        public string NonProgram_SpotType = string.Empty;

        /// <summary>
        /// Subclasses pass a TransferType name. SDKTransferConverter picks the BXF type from the
        /// runtime class instead.
        /// </summary>
        protected SDKTransferBase(string transferType)
        {
            this.transferType = transferType;
        }
    }
}
