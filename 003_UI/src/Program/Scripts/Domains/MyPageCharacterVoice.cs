/*
 * An immutable pair of voice id and serial number, held by a MyPageCharacterTalk and returned from
 * its GetVoice.
 */
namespace Program.Scripts.Domains
{
    public class MyPageCharacterVoice
    {
        public MyPageCharacterVoice(string voiceID, string serialNumber)
        {
            VoiceID = voiceID;
            SerialNumber = serialNumber;
        }

        public string VoiceID { get; }

        public string SerialNumber { get; }
    }
}
