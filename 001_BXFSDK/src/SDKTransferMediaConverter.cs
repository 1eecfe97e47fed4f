/*
 * Converts a BXF Media to and from SDKTransferMedia, where each part is stored as an XML string.
 * ToSDK serializes the baseband or precompressed-TS pieces and the media location with Serialize.
 * ToBXF deserializes them back, building a part only when its strings are not all empty.
 */
using System;
using BXFSDK.BXF;

namespace BXFSDK
{
    public class SDKTransferMediaConverter : BasicLib
    {
        /// <summary>
        /// Convert the BXF BaseMedia to SDK Transfer media
        /// </summary>
        /// <param name="media"></param>
        /// <returns></returns>
        public SDKTransferMedia ToSDK(Media media)
        {
            if (media == null) return null;
            var retVal = new SDKTransferMedia();
            //baseband media
            var baseband = (media.Item as BaseMediaBaseBand);
            var precompressedTS = (media.Item as BaseMediaPrecompressedTS);
            if (baseband != null)
            {
                retVal.BaseBand = new SDKTransferMedia_BaseBand();
                retVal.BaseBand.xmlAudio = Serialize<Audio>(typeof(Audio), baseband.Audio);
                retVal.BaseBand.xmlVideo = Serialize<Video>(typeof(Video), baseband.Video);
                retVal.BaseBand.xmlCaption = Serialize<BxfCaptions>(typeof(BxfCaptions), baseband.Captions);
            }
            if (precompressedTS != null)
            {
                retVal.PrecomressedTS = new SDKTransferMedia_PrecompressedTS();
                retVal.PrecomressedTS.xmlTSAudio = Serialize<TSAudio>(typeof(TSAudio), precompressedTS.TSAudio);
                retVal.PrecomressedTS.xmlTSVideo = Serialize<TSVideo>(typeof(TSVideo), precompressedTS.TSVideo);
                retVal.PrecomressedTS.xmlTSData = Serialize<BaseMediaPrecompressedTSTSData>(typeof(BaseMediaPrecompressedTSTSData), precompressedTS.TSData);
            }
            //medialocation
            int l = 1;
            retVal.Location = new SDKTransferMedia_Location[l];
            for (int i = 0; i < l; i++)
            {
                MediaLocation medialocation = media.MediaLocation;
                retVal.Location[i] = new SDKTransferMedia_Location();
                retVal.Location[i].xmlLocation = Serialize<Location>(typeof(Location), medialocation.Location);
                retVal.Location[i].xmlSOM = Serialize<BxfSmpteTime>(typeof(BxfSmpteTime), medialocation.SOM);
                retVal.Location[i].xmlDuration = Serialize<BxfDuration>(typeof(BxfDuration), medialocation.Duration);
            }
            return retVal;
        }

        /// <summary>
        /// Converts the SDK transfer media to BXF Base media
        /// </summary>
        /// <param name="sdkMedia"></param>
        /// <returns></returns>
        public Media ToBXF(SDKTransferMedia sdkMedia)
        {
            if (sdkMedia == null) return null;
            var media = new Media();
            //baseband
            if (sdkMedia.BaseBand != null && (sdkMedia.BaseBand.xmlAudio.Length + sdkMedia.BaseBand.xmlVideo.Length + sdkMedia.BaseBand.xmlCaption.Length) > 0)
            {
                var baseband = new BaseMediaBaseBand();
                baseband.Audio = Deserialize<Audio>(typeof(Audio), sdkMedia.BaseBand.xmlAudio);
                baseband.Video = Deserialize<Video>(typeof(Video), sdkMedia.BaseBand.xmlVideo);
                baseband.Captions = Deserialize<BxfCaptions>(typeof(BxfCaptions), sdkMedia.BaseBand.xmlCaption);
                media.Item = baseband;
            }
            //precompressedTS
            if (sdkMedia.PrecomressedTS != null && (sdkMedia.PrecomressedTS.xmlTSAudio.Length + sdkMedia.PrecomressedTS.xmlTSVideo.Length + sdkMedia.PrecomressedTS.xmlTSData.Length) > 0)
            {
                var precompressedTS = new BaseMediaPrecompressedTS();
                precompressedTS.TSAudio = Deserialize<TSAudio>(typeof(TSAudio), sdkMedia.PrecomressedTS.xmlTSAudio);
                precompressedTS.TSVideo = Deserialize<TSVideo>(typeof(TSVideo), sdkMedia.PrecomressedTS.xmlTSVideo);
                precompressedTS.TSData = Deserialize<BaseMediaPrecompressedTSTSData>(typeof(BaseMediaPrecompressedTSTSData), sdkMedia.PrecomressedTS.xmlTSData);
                media.Item = precompressedTS;

            }
            //location
            media.MediaLocation = new MediaLocation();
            if (sdkMedia.Location.Length > 0)
            {
                media.MediaLocation.Location = Deserialize<Location>(typeof(Location), sdkMedia.Location[0].xmlLocation);
                media.MediaLocation.SOM = Deserialize<BxfSmpteTime>(typeof(BxfSmpteTime), sdkMedia.Location[0].xmlSOM);
                media.MediaLocation.Duration = Deserialize<BxfDuration>(typeof(BxfDuration), sdkMedia.Location[0].xmlDuration);
            }

            return media;
        }

    }
}
