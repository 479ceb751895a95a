/*
 * Pairs a face id and a voice with the period in which the talk applies; MyPageCharacterModel
 * filters talks on that period before it picks one at random.
 */
using Program.Scripts.Utils;

namespace Program.Scripts.Domains
{
    public class MyPageCharacterTalk
    {
        private MyPageCharacterVoice _voice;

        public MyPageCharacterTalk(int faceID, MyPageCharacterVoice voice, PeriodDateTime periodDateTime)
        {
            FaceID = faceID;
            _voice = voice;
            PeriodDateTime = periodDateTime;
        }

        public int FaceID { get; }

        public PeriodDateTime PeriodDateTime { get; }

        public MyPageCharacterVoice GetVoice()
        {
            return _voice;
        }
    }
}
