/*
 * Plays a sound when a toggle is tapped, chosen from either an older single-enum setup or a newer
 * on/off setup with Common and Special sound lists. Any non-None value in the four newer fields
 * switches that toggle to the newer logic. Otherwise the older fields pick between an on sound and
 * an off sound. In both paths the choice depends on the toggle's isOn value at the moment the
 * click is handled.
 */
using System;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UI.Scripts.Common
{
    public class ToggleController : MonoBehaviour
    {
        [SerializeField, Header("対象のToggle")] 
        private Toggle _toggle;

        [SerializeField, Header("タップされた時のサウンドの番号（旧設定）")]
        private CommonSoundType _soundType;

        [SerializeField, Header("押下時のサウンド（Common）（新設定）")]
        private SoundTypeCommon _soundTypeCommon;

        [SerializeField, Header("押下時のサウンド（Special）（新設定）")]
        private SoundTypeSpecial _soundTypeSpecial;

        [SerializeField, Header("選択解除時のサウンド（Common）")]
        private SoundTypeCommon _offSoundTypeCommon;

        [SerializeField, Header("選択解除時のサウンド（Special）")]
        private SoundTypeSpecial _offSoundTypeSpecial;
        
        /// <summary>
        /// Older off sound; it is used only when it is set and differs from _soundType.
        /// </summary>
        [SerializeField] private CommonSoundType _offSoundType = CommonSoundType.None;
        
        void Start()
        {
            _toggle
                .OnPointerClickAsObservable()
                .Subscribe(_ => {
                    // Setting even one newer field sends the click down the newer path, which then
                    // ignores _offSoundType.
                    if (IsSettedNewSoundList())
                    {
                        PlaySoundNewList();
                        return;
                    }
                    
                    PlaySound();
                })
                .AddTo(this);
        }
        
        private void PlaySound()
        {
            // Example: with _soundType A and _offSoundType B, a toggle that is off plays B. If
            // _offSoundType is also A, the toggle plays A in both states.
            if (!_toggle.isOn && _offSoundType != CommonSoundType.None && _offSoundType != _soundType && _offSoundType != CommonSoundType.None)
            {
                SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(_offSoundType);
                return;
            }
            
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(_soundType);  
        }

        /// <summary>
        /// True when any of the four newer fields is non-None, whether it is an on sound or an off
        /// sound.
        /// </summary>
        private bool IsSettedNewSoundList()
        {
            if (_soundTypeCommon != SoundTypeCommon.None ||
                _soundTypeSpecial != SoundTypeSpecial.None ||
                _offSoundTypeCommon != SoundTypeCommon.None ||
                _offSoundTypeSpecial != SoundTypeSpecial.None)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// An off toggle plays only an off sound; if neither off field is set, it plays nothing and
        /// does not fall back to an on sound.
        /// </summary>
        private void PlaySoundNewList()
        {
            if (!_toggle.isOn)
            {
                 PlayOffSound();
                 return;
            }
            
            PlayOnSound();
        }

        /// <summary>
        /// Priority is the older _soundType first, then Common, then Special; only the first
        /// non-None value is played.
        /// </summary>
        private void PlayOnSound()
        {
            if (_soundType != CommonSoundType.None)
            {
                SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(_soundType);
                return;
            }
                
            if (_soundTypeCommon != SoundTypeCommon.None)
            {
                SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(_soundTypeCommon);
                return;
            }

            if (_soundTypeSpecial != SoundTypeSpecial.None)
            {
                SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(_soundTypeSpecial);
            }
        }

        /// <summary>
        /// Common takes priority over Special; with both set to None, no sound plays.
        /// </summary>
        private void PlayOffSound()
        {
            if (_offSoundTypeCommon != SoundTypeCommon.None)
            {
                SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(_offSoundTypeCommon);
                return;
            }

            if (_offSoundTypeSpecial != SoundTypeSpecial.None)
            {
                SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(_offSoundTypeSpecial);
            }
        }
    }
}
