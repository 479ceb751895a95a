/*
 * Holds one line shown in the message window: speaker name, text, an optional voice, and resource
 * IDs for characters at the left, right and centre positions, along with flip flags. The two
 * constructors set different flip fields: one sets only the single Flip flag, the other only the
 * three per-position flags, and whichever set is not passed stays false.
 */
namespace Program.Scripts.Domains.MessageWindow
{
    /// <summary>
    /// メッセージウィンドウのメッセージ
    /// </summary>
    public class Message
    {
        /// <summary>
        /// キャラクター名
        /// </summary>
        public string CharacterName { get; private set; }

        /// <summary>
        /// メッセージコンテンツ
        /// </summary>
        public string Content { get; private set; }

        /// <summary>
        /// Voice
        /// </summary>
        public string VoiceResourceId { get; private set; }

        /// <summary>
        /// 左に表示するキャラクターのリソースID
        /// </summary>
        public string LeftCharacterResourceId { get; private set; }

        /// <summary>
        /// 右に表示するキャラクターのリソースID
        /// </summary>
        public string RightCharacterResourceId { get; private set; }

        /// <summary>
        /// 中央に表示するキャラクターのリソースID
        /// </summary>
        public string CenterCharacterResourceId { get; private set; }
        
        /// <summary>
        /// キャラクターの反転フラグ
        /// </summary>
        public bool Flip { get; private set; }

        /// <summary>
        /// The per-position flip flags are set only by the nine-argument constructor. The
        /// seven-argument constructor leaves them false.
        /// </summary>
        public bool FlipLeft { get; private set; }
        
        public bool FlipRight { get; private set; }
        
        public bool FlipCenter { get; private set; }
        
        /// <summary>
        /// Message
        /// </summary>
        /// <param name="characterName"></param>
        /// <param name="content"></param>
        /// <param name="leftCharacterResourceId"></param>
        /// <param name="rightCharacterResourceId"></param>
        /// <param name="centerCharacterResourceId"></param>
        /// <param name="voiceResourceId"></param>
        public Message(
            string characterName,
            string content,
            string leftCharacterResourceId,
            string rightCharacterResourceId,
            string centerCharacterResourceId,
            string voiceResourceId,
            bool flip = false)
        {
            // All properties have private setters, so a Message cannot be changed after
            // construction from outside this class.
            CharacterName = characterName;
            Content = content;
            LeftCharacterResourceId = leftCharacterResourceId;
            RightCharacterResourceId = rightCharacterResourceId;
            CenterCharacterResourceId = centerCharacterResourceId;
            VoiceResourceId = voiceResourceId;
            // Only Flip is set here. FlipLeft, FlipRight and FlipCenter keep their default false,
            // so code reading the per-position flags sees no flip for messages built this way.
            Flip = flip;
        }
        
        /// <summary>
        /// Sets the three per-position flip flags and leaves Flip false. None of the flags has a
        /// default, so callers must pass all three to reach this overload rather than the other
        /// one.
        /// </summary>
        public Message(
            string characterName,
            string content,
            string leftCharacterResourceId,
            string rightCharacterResourceId,
            string centerCharacterResourceId,
            string voiceResourceId,
            bool flipLeft,
            bool flipRight,
            bool flipCenter)
        {
            CharacterName = characterName;
            Content = content;
            LeftCharacterResourceId = leftCharacterResourceId;
            RightCharacterResourceId = rightCharacterResourceId;
            CenterCharacterResourceId = centerCharacterResourceId;
            VoiceResourceId = voiceResourceId;
            FlipLeft = flipLeft;
            FlipRight = flipRight;
            FlipCenter = flipCenter;
        }
    }
}
