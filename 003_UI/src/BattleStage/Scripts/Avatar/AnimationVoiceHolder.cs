/*
 * Holds static lookup tables that tie battle voice parts in a SpriteStudio animation to voice
 * types and voice event types, and turns a key frame name into a numeric play timing. The nine
 * part names are short codes plus the "_voice" suffix. Both dictionaries pick them by list index,
 * so a name's position in VoicePartsNames decides which voice type and event type it pairs with.
 * Reordering the list without updating both dictionaries pairs names with the wrong types.
 * IsVoicePartsName can screen a part before BuildVoiceEvent, whose lookup throws for names outside
 * the table.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

// ReSharper disable InconsistentNaming

namespace BattleStage.Scripts.Avatar
{
    /// <summary>
    /// アニメーション音声を保持するクラス
    /// </summary>
    public class AnimationVoiceHolder
    {
        /// <summary>
        /// パーツの接尾辞
        /// </summary>
        private const string VoicePartsNameSuffix = "_voice";

        /// <summary>
        /// 再生キーフレーム番号の接頭辞
        /// </summary>
        private const string PlayVoiceKeyFramePrefix = "Voice_Battle_";

        /// <summary>
        /// パーツ名リスト
        /// </summary>
        public static readonly ReadOnlyCollection<string> VoicePartsNames = new List<string>
        {
            $"nrml{VoicePartsNameSuffix}",
            $"cri{VoicePartsNameSuffix}",
            $"cntr{VoicePartsNameSuffix}",
            $"sdd{VoicePartsNameSuffix}",
            $"add{VoicePartsNameSuffix}",
            $"damage{VoicePartsNameSuffix}",
            $"block{VoicePartsNameSuffix}",
            $"skl1{VoicePartsNameSuffix}",
            $"skl2{VoicePartsNameSuffix}"
        }.AsReadOnly();

        /// <summary>
        /// 再生キーフレーム番号名
        /// </summary>
        private static readonly ReadOnlyCollection<string> PlayVoiceKeyFrameNames = new List<string>
        {
            $"{PlayVoiceKeyFramePrefix}01_S",
            $"{PlayVoiceKeyFramePrefix}02_S",
            $"{PlayVoiceKeyFramePrefix}03_S",
            $"{PlayVoiceKeyFramePrefix}04_S",
            $"{PlayVoiceKeyFramePrefix}05_S",
            $"{PlayVoiceKeyFramePrefix}06_S",
            $"{PlayVoiceKeyFramePrefix}07_S",
            $"{PlayVoiceKeyFramePrefix}08_S",
            $"{PlayVoiceKeyFramePrefix}09_S",
            $"{PlayVoiceKeyFramePrefix}10_S"
        }.AsReadOnly();

        /// <summary>
        /// 音声パーツ名と音声種別の対応
        /// </summary>
        public static readonly Dictionary<string, VoiceType> VoiceTypeByPartsName =
            new Dictionary<string, VoiceType>
            {
                {VoicePartsNames[0], VoiceType.NormalAttack},
                {VoicePartsNames[1], VoiceType.CriticalAttack},
                {VoicePartsNames[2], VoiceType.CounterAttack},
                {VoicePartsNames[3], VoiceType.SuddenAttack},
                {VoicePartsNames[4], VoiceType.AdditionalAttack},
                {VoicePartsNames[5], VoiceType.Damage},
                {VoicePartsNames[6], VoiceType.Block},
                {VoicePartsNames[7], VoiceType.Skill1},
                {VoicePartsNames[8], VoiceType.Skill2},
            };

        /// <summary>
        /// 音声イベント種別と音声パーツ名の対応
        /// </summary>
        public static readonly Dictionary<AvatarVoiceEventType, string> PartsNameByVoiceEventType =
            new Dictionary<AvatarVoiceEventType, string>
            {
                {AvatarVoiceEventType.NormalAttack, VoicePartsNames[0]},
                {AvatarVoiceEventType.CriticalAttack, VoicePartsNames[1]},
                {AvatarVoiceEventType.CounterAttack, VoicePartsNames[2]},
                {AvatarVoiceEventType.SuddenAttack, VoicePartsNames[3]},
                {AvatarVoiceEventType.AdditionalAttack, VoicePartsNames[4]},
                {AvatarVoiceEventType.Damage, VoicePartsNames[5]},
                {AvatarVoiceEventType.Block, VoicePartsNames[6]},
                {AvatarVoiceEventType.Skill1, VoicePartsNames[7]},
                {AvatarVoiceEventType.Skill2, VoicePartsNames[8]}
            };

        /// <summary>
        /// 指定したパーツ名が音声アニメーションパーツ名か
        /// </summary>
        /// <param name="partsName">パーツ名</param>
        /// <returns>指定したパーツ名が音声アニメーションパーツ名ならtrue、でなければfalse</returns>
        public static bool IsVoicePartsName(string partsName)
        {
            // List Contains compares strings ordinally and case-sensitively, so "nrml_voice" is
            // true while "Nrml_voice" or "nrml" is false.
            return VoicePartsNames.Contains(partsName);
        }

        /// <summary>
        /// 音声イベント種別を音声パーツ名に変換する
        /// </summary>
        /// <param name="avatarVoiceEventType">変換元</param>
        /// <returns>音声パーツ名</returns>
        public static string TranslateToPartsNameBy(AvatarVoiceEventType avatarVoiceEventType)
        {
            // The indexer throws KeyNotFoundException for any event type outside the nine mapped
            // entries.
            return PartsNameByVoiceEventType[avatarVoiceEventType];
        }

        /// <summary>
        /// 指定した情報から音声再生イベントを構築する
        /// </summary>
        /// <param name="partsName">パーツ名</param>
        /// <param name="key">キー値</param>
        /// <returns>音声再生イベント</returns>
        public static VoicePlayer.VoiceEvent BuildVoiceEvent(string partsName, string key)
        {
            // Throws KeyNotFoundException when partsName is not one of the nine voice part names.
            var voiceType = VoiceTypeByPartsName[partsName];
            // IndexOf returns the zero-based position, so "Voice_Battle_01_S" is 0 and
            // "Voice_Battle_10_S" is 9. The match is exact, so "Voice_Battle_1_S" or a name
            // without "_S" gives -1, and that -1 is passed on unchanged as the timing.
            var timing = PlayVoiceKeyFrameNames.IndexOf(key);
            // Each call builds a new event from the voice type and the timing index; nothing is
            // cached between calls.
            return new VoicePlayer.VoiceEvent(voiceType, timing);
        }
    }
}
