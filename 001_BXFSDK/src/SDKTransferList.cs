/*
 * Base for typed transfer lists. Transfers are kept in a public array that grows by one on each
 * add. The protected get and set check bounds, and subclasses expose them through typed indexers.
 */
using System;
using BXFSDK.BXF;

namespace BXFSDK
{
    public abstract class SDKTransferList
    {
        public SDKTransferBase[] Transfers = new SDKTransferBase[] { };
        /// <summary>
        /// add the transfer base
        /// </summary>
        protected void AddTransfer(SDKTransferBase transfer)
        {
            // Null transfers are ignored. Each add copies the array into one a slot larger, so
            // adding n items copies on the order of n squared entries.
            if (transfer == null) return;
            var l = Transfers.Length;
            Array.Resize(ref Transfers, l + 1);
            Transfers[l] = transfer;
        }

        /// <summary>
        /// length
        /// </summary>
        public int Length { get { return Transfers == null ? 0 : Transfers.Length; } }
        /// <summary>
        /// getter
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        protected SDKTransferBase getTransfer(int index)
        {
            // An out-of-range index gives null instead of throwing. setTransfer likewise ignores
            // such indexes, so it cannot append.
            if (index < 0) return null;
            if (index < Transfers.Length) return Transfers[index];
            return null;
        }
        /// <summary>
        /// setter
        /// </summary>
        /// <param name="index"></param>
        /// <param name="value"></param>
        protected void setTransfer(int index, SDKTransferBase value)
        {
            if (index < 0) return;
            if (index < Transfers.Length)   Transfers[index] = value;
        }
    }
}
