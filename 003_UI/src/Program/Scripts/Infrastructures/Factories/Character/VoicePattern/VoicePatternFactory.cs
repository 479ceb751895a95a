/*
 * Copies a voice pattern message into the domain VoicePattern, passing the text, priority and
 * asset name parts through unchanged and wrapping the start and end dates as UnixTime values.
 */
using App.Models;
using Program.Scripts.Domains.Character.VoicePattern;
using Program.Scripts.Utils;

namespace Program.Scripts.Infrastructures.Factories.Character.VoicePattern
{
    public static class VoicePatternFactory
    {
        public static Domains.Character.VoicePattern.VoicePattern Make(CharacterVoicePattern dto)
        {
            return new Domains.Character.VoicePattern.VoicePattern(
                dto.ID,
                dto.buttonText,
                dto.priority,
                dto.resourceSuffix,
                dto.assetBundlePrefix,
                new UnixTime(dto.startDate),
                new UnixTime(dto.endDate)
            );
        }
    }
}
