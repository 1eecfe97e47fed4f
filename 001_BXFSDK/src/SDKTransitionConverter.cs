/*
 * Converts audio and video transitions between SDKEventData fields and the BXF Transitions block.
 * The SDK side keeps audio transitions as three parallel arrays indexed together, and video as
 * single fields. Enum values cross by name through ToEnum, and an SDK None maps to a BXF Specified
 * flag of false and back. ToBXF writes no block when every SDK field is empty or None. ToSDK
 * resets the SDK fields before reading, so absent BXF parts read as empty or None.
 */
using System;

using BXF = BXFSDK.BXF;

namespace BXFSDK
{
    ///<summary>BXF EventDataType.Transitions と SDK SDKEventDataType.Transtions の相互変換。</summary>
    public class SDKTransitionConverter : BasicLib
    {
        /// <summary>Convert SDK EventData to BXF EventData. </summary>
        /// <param name="eventData">BXF EventData.</param>
        /// <param name="sdkEventData">SDK EventData.</param>
        public void ToBXF(ref BXF.EventData eventData, ref SDKEventData sdkEventData)
        {
            // Transitions is cleared first, so the early return below leaves the event with no
            // Transitions block.
            BXF.EventDataTransitions transitions = null;
            eventData.Transitions = transitions;

            // Args.
            int audioTransitionSize = sdkEventData.AudioTransitionMode.Length;
            // Not a real count: lengths and enum byte values are summed only so that any non-empty
            // string or non-None enum makes it positive; for example, only VideoTransitionSom set
            // to an 11-character timecode gives 11.
            int videoTransitionSize = sdkEventData.VideoTransitionPattern.Length +
                (byte)sdkEventData.VideoTransitionInType + (byte)sdkEventData.VideoTransitionInRate +
                (byte)sdkEventData.VideoTransitionOutType + (byte)sdkEventData.VideoTransitionOutRate +
                sdkEventData.VideoTransitionSom.Length + sdkEventData.VideoTransitionEom.Length;

            // Nothing is written when neither audio nor video carries data.
            if (audioTransitionSize + videoTransitionSize == 0)
                return;

            // Both lists start null and are filled only when their part has data.
            transitions = new BXF.EventDataTransitions();
            transitions.AudioTransitions = null;
            transitions.VideoTransitions = null;

            if (audioTransitionSize > 0)
            {
                // One BXF audio transition is created per mode entry; the rate and type arrays are
                // read at the same index, so they must be at least as long as the mode array.
                transitions.AudioTransitions = new BXF.AudioTransition[audioTransitionSize];
                for (var i = 0; i < audioTransitionSize; i++)
                {
                    transitions.AudioTransitions[i] = new BXF.AudioTransition();
                    SDKAudioTransitionMode dataElem1 = sdkEventData.AudioTransitionMode[i];
                    // A zero enum value is taken as None and marks the field unspecified, though
                    // the converted value is still assigned.
                    transitions.AudioTransitions[i].AudioModeSpecified = (byte)dataElem1 != 0;
                    transitions.AudioTransitions[i].AudioMode = ToEnum<BXF.AudioModeType>(dataElem1.ToString());
                    SDKAudioTransitionRate dataElem2 = sdkEventData.AudioTransitionRate[i];
                    transitions.AudioTransitions[i].TransitionRateSpecified = (byte)dataElem2 != 0;
                    transitions.AudioTransitions[i].TransitionRate = ToEnum<BXF.AudioRateType>(dataElem2.ToString());
                    SDKAudioTransitionType dataElem3 = sdkEventData.AudioTransitionType[i];
                    transitions.AudioTransitions[i].TransitionTypeSpecified = (byte)dataElem3 != 0;
                    transitions.AudioTransitions[i].TransitionType = ToEnum<BXF.AudioTransitionEnumType>(dataElem3.ToString());
                }
            }

            if (videoTransitionSize > 0)
            {
                // A single video transition is written even if only one of its fields is set.
                var transition = new BXF.VideoTransition();
                transition.TransitionPattern = sdkEventData.VideoTransitionPattern;
                SDKVideoTransitionType dataElem1 = sdkEventData.VideoTransitionInType;
                transition.TransitionInTypeSpecified = (byte)dataElem1 != 0;
                // In and out type and rate use the same zero-means-unspecified rule as the audio
                // flags.
                transition.TransitionInType = ToEnum<BXF.VideoTransitionEnumType>(dataElem1.ToString());
                SDKVideoRate dataElem2 = sdkEventData.VideoTransitionInRate;
                transition.TransitionInRateSpecified = (byte)dataElem2 != 0;
                transition.TransitionInRate = ToEnum<BXF.VideoRateType>(dataElem2.ToString());
                dataElem1 = sdkEventData.VideoTransitionOutType;
                transition.TransitionOutTypeSpecified = (byte)dataElem1 != 0;
                transition.TransitionOutType = ToEnum<BXF.VideoTransitionEnumType>(dataElem1.ToString());
                dataElem2 = sdkEventData.VideoTransitionOutRate;
                transition.TransitionOutRateSpecified = (byte)dataElem2 != 0;
                transition.TransitionOutRate = ToEnum<BXF.VideoRateType>(dataElem2.ToString());
                string dataElem3 = sdkEventData.VideoTransitionSom;
                // Empty SOM or EOM strings leave the BXF time object null.
                if (dataElem3.Length > 0)
                {
                    transition.TransitionSom = new BXF.BxfSmpteTime();
                    transition.TransitionSom.SmpteTimeCode = dataElem3;
                }
                dataElem3 = sdkEventData.VideoTransitionEom;
                if (dataElem3.Length > 0)
                {
                    transition.TransitionEom = new BXF.BxfSmpteTime();
                    transition.TransitionEom.SmpteTimeCode = dataElem3;
                }
                transitions.VideoTransitions = transition;
            }

            // Assigned last, so eventData only gets the block once it is fully built.
            eventData.Transitions = transitions;
        }

        /// <summary>Convert BXF EventData to SDK EventData. </summary>
        /// <param name="eventData">BXF EventData.</param>
        /// <param name="sdkEventData">SDK EventData.</param>
        public void ToSDK(ref BXF.EventData eventData, ref SDKEventData sdkEventData)
        {
            // Audio and video are read independently; each fills its own SDK fields.
            SetAudioTransitions(ref eventData, ref sdkEventData);
            SetVideoTransition(ref eventData, ref sdkEventData);
        }

        /// <summary>Set audio transitions.</summary>
        private void SetAudioTransitions(ref BXF.EventData eventData, ref SDKEventData sdkEventData)
        {
            // A missing event, Transitions block or audio list gives three empty arrays.
            if (!(isObj(eventData) && isObj(eventData.Transitions) && isObj(eventData.Transitions.AudioTransitions)))
            {
                sdkEventData.AudioTransitionMode = new SDKAudioTransitionMode[0];
                sdkEventData.AudioTransitionRate = new SDKAudioTransitionRate[0];
                sdkEventData.AudioTransitionType = new SDKAudioTransitionType[0];

                return;
            }

            // All three SDK arrays get the BXF length, so they stay parallel.
            int length = eventData.Transitions.AudioTransitions.Length;
            sdkEventData.AudioTransitionMode = new SDKAudioTransitionMode[length];
            sdkEventData.AudioTransitionRate = new SDKAudioTransitionRate[length];
            sdkEventData.AudioTransitionType = new SDKAudioTransitionType[length];

            for (int i = 0; i < length; ++i)
            {
                BXF.AudioTransition audioTransition = eventData.Transitions.AudioTransitions[i];
                // A null entry or an unspecified field gives None at that index; for example, an
                // entry with only AudioModeSpecified true yields its mode with None rate and type.
                sdkEventData.AudioTransitionMode[i] = isObj(audioTransition) && audioTransition.AudioModeSpecified ? ToEnum<SDKAudioTransitionMode>(audioTransition.AudioMode.ToString()) : SDKAudioTransitionMode.None;
                sdkEventData.AudioTransitionRate[i] = isObj(audioTransition) && audioTransition.TransitionRateSpecified ? ToEnum<SDKAudioTransitionRate>(audioTransition.TransitionRate.ToString()) : SDKAudioTransitionRate.None;
                sdkEventData.AudioTransitionType[i] = isObj(audioTransition) && audioTransition.TransitionTypeSpecified ? ToEnum<SDKAudioTransitionType>(audioTransition.TransitionType.ToString()) : SDKAudioTransitionType.None;
            }
        }

        /// <summary>Set video transition.</summary>
        private void SetVideoTransition(ref BXF.EventData eventData, ref SDKEventData sdkEventData)
        {
            // Initialize arguments.
            sdkEventData.VideoTransitionPattern = sdkEventData.VideoTransitionSom = sdkEventData.VideoTransitionEom = string.Empty;
            sdkEventData.VideoTransitionInType = sdkEventData.VideoTransitionOutType = SDKVideoTransitionType.None;
            sdkEventData.VideoTransitionInRate = sdkEventData.VideoTransitionOutRate = SDKVideoRate.None;

            // The defaults above are set before this check, so a missing video block still resets
            // earlier SDK values to empty and None.
            if (!(isObj(eventData) && isObj(eventData.Transitions) && isObj(eventData.Transitions.VideoTransitions)))
            {
                return;
            }

            BXF.VideoTransition videoTransition = eventData.Transitions.VideoTransitions;

            // A null pattern reads as an empty string, matching the default.
            sdkEventData.VideoTransitionPattern = videoTransition.TransitionPattern ?? string.Empty;
            // Each enum field reads None unless its Specified flag is true.
            sdkEventData.VideoTransitionInType = videoTransition.TransitionInTypeSpecified ? ToEnum<SDKVideoTransitionType>(videoTransition.TransitionInType.ToString()) : SDKVideoTransitionType.None;
            sdkEventData.VideoTransitionInRate = videoTransition.TransitionInRateSpecified ? ToEnum<SDKVideoRate>(videoTransition.TransitionInRate.ToString()) : SDKVideoRate.None;
            sdkEventData.VideoTransitionOutType = videoTransition.TransitionOutTypeSpecified ? ToEnum<SDKVideoTransitionType>(videoTransition.TransitionOutType.ToString()) : SDKVideoTransitionType.None;
            sdkEventData.VideoTransitionOutRate = videoTransition.TransitionOutRateSpecified ? ToEnum<SDKVideoRate>(videoTransition.TransitionOutRate.ToString()) : SDKVideoRate.None;
            // Missing SOM or EOM objects read as empty strings, the reverse of ToBXF skipping
            // empty ones.
            sdkEventData.VideoTransitionSom = isObj(videoTransition.TransitionSom) ? videoTransition.TransitionSom.SmpteTimeCode : string.Empty;
            sdkEventData.VideoTransitionEom = isObj(videoTransition.TransitionEom) ? videoTransition.TransitionEom.SmpteTimeCode : string.Empty;
        }
    }
}
