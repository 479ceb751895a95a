/*
 * On a left click of an interactable Button, calls the OnButtonClick hook with the pointer
 * position and then plays one configured sound. If a transition is set, it then runs that
 * transition. For the gacha or shop main transition, when that function is blocked, it opens a
 * blockade popup instead. Sub-page and popup transitions skip the blockade check entirely.
 */
using System;
using Program.Scripts.Domains.MyData;
using UI.Scripts.Common.Popup;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Shop;
using UI.Scripts.Route;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;

namespace UI.Scripts.Parts
{
    public class ButtonController : MonoBehaviour
    {
        [SerializeField] 
        [Header("ボタン押下時に再生するサウンド（旧）")]
        private CommonSoundType _soundType;

        [SerializeField] 
        [Header("ボタン押下時に再生するサウンド（Common）")]
        private SoundTypeCommon _soundTypeCommon;
        
        [SerializeField] 
        [Header("ボタン押下時に再生するサウンド（Special）")]
        private SoundTypeSpecial _soundTypeSpecial;
        
        [SerializeField]
        [Header("ページかポップアップかサブページのTransition")]
        private PageTransition _transition;

        /// <summary>
        /// A missing FunctionBlockadeInfo counts as not blocked, and the same holds for the shop
        /// check below.
        /// </summary>
        private bool IsGachaBlockade => MyData.FunctionBlockadeInfo != null &&
                                        MyData.FunctionBlockadeInfo.IsBlockGacha();

        private bool IsShopBlockade => MyData.FunctionBlockadeInfo != null &&
                                       MyData.FunctionBlockadeInfo.IsBlockShop();
        
        void Start()
        {
            var pointerClickAsObservable = gameObject.GetComponent<Button>().OnPointerClickAsObservable();
            // The pointer-click trigger fires for any mouse button and also on non-interactable
            // buttons, so both conditions are filtered here.
            pointerClickAsObservable
                .Where(a => GetComponent<Button>().IsInteractable() && a.button == PointerEventData.InputButton.Left)
                .Subscribe(a =>
                {
                    // The hook and the sound run even when the transition is later replaced by a
                    // blockade popup.
                    OnButtonClick(a.position);
                    PlaySound();
                    if (_transition != null)
                    {
                        if (!(_transition is CommonSubPageTransition) &&
                            !(_transition is CommonPopupTransition))
                        {
                            // Compares by reference against the instance registered in the
                            // PageRouter, so a separate instance of the same transition type skips
                            // this check.
                            if (_transition == SingletonMonoBehaviour<PageRouter>.Instance.GetTransition<PageTransitions.Gacha.GachaMainTransition>() && IsGachaBlockade)
                            {
                                BlockadeFunctionPopup.OpenFunctionBlockadePopupA(BlockadePopupType.Gacha);
                                return;
                            }

                            if (_transition == SingletonMonoBehaviour<PageRouter>.Instance.GetTransition<PageTransitions.Shop.ShopMainTransition>() && IsShopBlockade)
                            {
                                BlockadeFunctionPopup.OpenFunctionBlockadePopupA(BlockadePopupType.Shop);
                                return;
                            }
                        }
                        SingletonMonoBehaviour<TransitionController>.Instance.Transition(_transition);
                    }
                });
        }

        /// <summary>
        /// Priority runs old type, then Common, then Special. Only the first one that is not None
        /// plays, so a Common or Special setting is silent while the old type is set. ClearSound is
        /// the way to mute all three.
        /// </summary>
        private void PlaySound()
        {
            if (this._soundType != CommonSoundType.None)
            {
                SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(_soundType);
                return;
            }
            if (this._soundTypeCommon != SoundTypeCommon.None)
            {
                SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(_soundTypeCommon);
                return;
            }
            if (this._soundTypeSpecial != SoundTypeSpecial.None)
            {
                SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(_soundTypeSpecial);
                return;
            }
        }

        public void SetSoundType(CommonSoundType soundType)
        {
            _soundType = soundType;
        }
        
        public void SetSoundType(SoundTypeCommon soundType)
        {
            _soundTypeCommon = soundType;
        }
        
        public  void SetSoundType(SoundTypeSpecial soundType)
        {
            _soundTypeSpecial = soundType;
        }

        public void ClearSound()
        {
            _soundType = CommonSoundType.None;
            _soundTypeCommon = SoundTypeCommon.None;
            _soundTypeSpecial = SoundTypeSpecial.None;
        }

        /// <summary>
        /// This is the Button's own onClick stream, separate from the Start subscription, so it is
        /// neither filtered by mouse button nor affected by blockade.
        /// </summary>
        public IObservable<Unit> OnClickAsObservable()
        {
            return gameObject.GetComponent<Button>().OnClickAsObservable();
        }

        /// <summary>
        /// Empty hook for subclasses. It runs before the sound and the transition.
        /// </summary>
        public virtual void OnButtonClick(Vector2 vector2)
        {
        }
    }
}
