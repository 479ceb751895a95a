/*
 * Plays a sound when any listed toggle is clicked: the press sound if the toggle reads on at that
 * moment, the deselect sound if it reads off. Start subscribes once per toggle, and each
 * subscription is disposed with this object. Press sounds come from an old-style setting and two
 * new ones, checked in a fixed order, while deselect sounds have only the two new settings.
 */
using System.Collections.Generic;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Common
{
    /// <summary>
    /// トグル群の押下時にサウンドを再生する
    /// </summary>
    public class AddSoundForToggleGroup : MonoBehaviour
    {
        [SerializeField, Header("トグル一覧")]
        private List<Toggle> _toggleGroup;

        [SerializeField, Header("押下時のサウンド（Common/Special）（旧設定）")]
        private CommonSoundType _soundType;

        [SerializeField, Header("押下時のサウンド（Common）（新設定）")]
        private SoundTypeCommon _soundTypeCommon;

        [SerializeField, Header("押下時のサウンド（Special）（新設定）")]
        private SoundTypeSpecial _soundTypeSpecial;

        [SerializeField, Header("選択解除時のサウンド（Common）")]
        private SoundTypeCommon _offSoundTypeCommon;

        [SerializeField, Header("選択解除時のサウンド（Special）")]
        private SoundTypeSpecial _offSoundTypeSpecial;

        private void Start()
        {
            ObserveToggleGroup();
        }

        /// <summary>
        /// 各トグルの押下を監視する
        /// </summary>
        private void ObserveToggleGroup()
        {
            // Each lambda captures its own toggle, so the isOn read at click time belongs to the
            // toggle that was clicked.
            _toggleGroup.ForEach(toggle =>
            {
                toggle.OnPointerClickAsObservable()
                    .Subscribe(_ =>
                    {
                        if (!toggle.isOn)
                        {
                            PlayOffSound();
                            return;
                        }

                        PlaySound();
                    })
                    .AddTo(this);
            });
        }

        /// <summary>
        /// 押下時のサウンドを再生する
        /// </summary>
        private void PlaySound()
        {
            // At most one sound plays: the old setting wins whenever it is not None, then the
            // common type, then the special type. Example: with old None and both common and
            // special set, only the common sound plays. With all three None, nothing plays.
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
        /// 選択解除時のサウンドを再生する
        /// </summary>
        private void PlayOffSound()
        {
            // Common takes priority over special, and when both are None deselecting is silent;
            // the old-style setting is not consulted here.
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
