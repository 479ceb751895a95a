/*
 * Per-button sound choices for a common popup, keyed by the choice each button stands for.
 */
using System.Collections.Generic;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Settings.Sound;

namespace UI.Scripts.Popup.CommonPopup
{
    /// <summary>
    /// 共通ポップアップの音設定
    /// </summary>
    public class CommonPopupSoundSettings
    {
        /// <summary>
        /// ボタンごとの音設定
        /// </summary>
        private readonly Dictionary<SelectType, CommonSoundType?> _selectSoundTypeDictionary =
            new Dictionary<SelectType, CommonSoundType?>();


        /// <summary>
        /// ボタンごとの音を設定
        /// </summary>
        /// <param name="selectType">ボタンの選択肢</param>
        /// <param name="soundType">効果音の種類</param>
        public void SetSelectButtonSound(SelectType selectType, CommonSoundType? soundType)
        {
            // Setting a button again replaces its earlier sound, and null can be stored to record
            // that the button has no sound.
            _selectSoundTypeDictionary[selectType] = soundType;
        }

        /// <summary>
        /// ボタンごとの音設定を取得
        /// </summary>
        /// <param name="selectType">ボタンの選択肢</param>
        /// <returns>ボタンの選択肢</returns>
        public CommonSoundType? GetSelectButtonSound(SelectType selectType)
        {
            // Returns null both for a button never set and for one set to null, so callers cannot
            // tell the two apart.
            return _selectSoundTypeDictionary.ContainsKey(selectType) ? _selectSoundTypeDictionary[selectType] : null;
        }
    }
}
