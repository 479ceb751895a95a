using BattleStage.Scripts.Avatar;
using BattleStage.Scripts.Components.Camera;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain.InWaveAction;
using Program.Scripts.Domains.Battle;

namespace Tutorial
{
    public class TutorialWavePrologue : WavePrologue
    {
        /// <summary>
        /// Zero-based, so this is the second player unit.
        /// </summary>
        private const int BATTLE_START_VOICE_CHARACTER_INDEX = 1;

        // Override to get the right party formation orientation.
        public TutorialWavePrologue(BattleInitializeParty playerParty, BattleInitializeParty enemyParty, CameraSequence cameraSequence, int maxWaveCount, bool isBoss, WaveProgressType type, string bgm)
            : base(playerParty, enemyParty, cameraSequence, maxWaveCount, isBoss, type, bgm) {
                // Replaces the formation chosen by the base constructor with the tutorial layout.
                PlayerFormation = PartyController.FormationSpec.TUTORIAL;
        }

        protected override void PlayBattleStartVoice() {
            // Use the second character to play battle start voice since it is more
            // centered in the view.
            var battleUnit = BattleController.Instance.PlayerPartyController.GetBattleUnit(BATTLE_START_VOICE_CHARACTER_INDEX);
            // Needs at least two player units, or the lookup at this index has no unit to voice.
            battleUnit.VoicePlayer.Play(VoiceType.BattleStart);
        }
    }
}
