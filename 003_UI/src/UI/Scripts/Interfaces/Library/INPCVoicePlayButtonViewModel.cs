namespace UI.Scripts.Interfaces.Library
{
    /// <summary>
    /// NPCの声を再生するボタンモデル
    /// </summary>
    public interface INPCVoicePlayButtonViewModel
    {
        /// <summary>
        /// Position of the voice in its list.
        /// </summary>
        int Index { get; }
        /// <summary> Voice再生 </summary>
        void PlayVoice();
        /// <summary>
        /// Call before PlayVoice, as a button without a voice should not play.
        /// </summary>
        bool HasVoice();
    }
}
