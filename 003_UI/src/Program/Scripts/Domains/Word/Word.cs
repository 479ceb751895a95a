/*
 * Holds one word entry's fixed data plus a seen flag kept in a reactive property, so views can
 * subscribe to IsAlreadySeen and react when SeenWord marks the entry. The flag starts from SeenAt
 * in the constructor and is refreshed from SeenAt after each Seen call. SeenAt stays the source of
 * truth and the property mirrors it.
 */
using UniRx;

namespace Program.Scripts.Domains.Word
{
    public class Word
    {
        /// <summary>
        /// Mirror of SeenAt.IsAlreadySeen(). Only the constructor and SeenWord write it.
        /// </summary>
        private BoolReactiveProperty _isAlreadySeen;

        public Word(ID id, Name name, Yomi yomi, Description description, ReleasedAt releasedAt, SeenAt seenAt, VoiceDictionary voices, string imageResourceID = null, Episode.Scenario.ID releasedByScenarioId = null)
        {
            Id = id;
            Name = name;
            Yomi = yomi;
            Description = description;
            ReleasedByScenarioId = releasedByScenarioId;
            ReleasedAt = releasedAt;
            SeenAt = seenAt;
            Voices = voices;
            ResourceID = imageResourceID;
            _isAlreadySeen = new BoolReactiveProperty(SeenAt.IsAlreadySeen());
        }

        public ID Id { get; private set; }
        public Name Name { get; private set; }
        public Yomi Yomi { get; private set; }
        public Description Description { get; private set; }
        public Episode.Scenario.ID ReleasedByScenarioId { get; private set; }
        public ReleasedAt ReleasedAt { get; private set; }
        public SeenAt SeenAt { get; private set; }
        public VoiceDictionary Voices { get; private set; }
        public string ResourceID { get; private set; }

        public IObservable<bool> IsAlreadySeen => _isAlreadySeen.AsObservable();

        public void SeenWord()
        {
            SeenAt.Seen();
            // Read back from SeenAt rather than set to true, so the property shows whatever Seen()
            // decided.
            _isAlreadySeen.Value = SeenAt.IsAlreadySeen();
        }

        public bool IsAlreadySeenValue => _isAlreadySeen.Value;

        /// <summary>
        /// The negation of the current flag: a word not yet seen counts as new.
        /// </summary>
        public bool IsNew()
        {
            return !_isAlreadySeen.Value;
        }
        
        public bool HasVoice()
        {
            return Voices.Any() ;
        }
    }
}
