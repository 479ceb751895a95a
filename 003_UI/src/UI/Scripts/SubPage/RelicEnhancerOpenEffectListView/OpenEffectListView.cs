/*
 * Popup that fills a scroll content container with text from an IOpenEffectListViewModel and plays
 * open and close animations. Bind must be called to populate the content. For each effect, the
 * effect name goes in first, followed by the name and value text of each of its status lines, so
 * the container ends up in that interleaved order. Start wires the close button to play the close
 * animation and close all popups through PopupController.
 */
using System.Collections;
using System.Collections.Generic;
using UI.Scripts.Interfaces.RelicEnhancers;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using UtageExtensions;

namespace UI.Scripts.SubPage.RelicEnhancerOpenEffectListView
{
    public class OpenEffectListView : Parts.Popup
    {
        /// <summary>
        /// Names of child objects inside the prefabs, used with Transform.Find. If a prefab child
        /// is renamed, Find returns null and the GetComponent call that follows fails.
        /// </summary>
        const string OPEN_EFFECT_BASE = "OpenEffectNameBase";
        const string OPEN_EFFECT_NAME = "OpenEffectNameText";
        const string OPEN_STATUS_EFFECT_NAME = "OpenStatusEffectNameText";
        const string OPEN_STATUS_EFFECT_VALUE = "OpenStatusEffectValueText";
        
        [SerializeField, Header("効果ボタン")]
        GameObject _allEffectToggle;
        [SerializeField, Header("基本効果種別")]
        GameObject _basicEffectToggle;
        [SerializeField, Header("基本属性種別")]
        GameObject _manaEffectTogglen;
        [SerializeField, Header("基本キャラ種別")]
        GameObject _characterTypeEffectToggle;
        [SerializeField, Header("基本バトル種別")]
        GameObject _battleTypeEffectToggle;
        [SerializeField, Header("開放中ステータス効果")]
        GameObject _openEffectPrefab;
        [SerializeField, Header("開放中効果名")]
        GameObject _openStatusEffectPrefab;
        [SerializeField, Header("開放効果一覧リスト")]
        GameObject _content;
        [SerializeField, Header("未開放時メッセージ")]
        GameObject _nothingText;
        
        [SerializeField] Animator _popupAnimation;
        [SerializeField] Button _closeButton;
        
        
        public void Bind(IOpenEffectListViewModel viewModel)
        {
            ViewOpenEffectList(viewModel);
        }

        void ViewOpenEffectList(IOpenEffectListViewModel viewModel)
        {
            // The "nothing open" message is hidden only when there is at least one effect. With an
            // empty list it keeps the active state it has in the scene, and no rows are created.
            if (viewModel.OpenEffectList.Count > 0) _nothingText.SetActive(false);
            foreach (var effectName in viewModel.OpenEffectList)
            {
                // Only the GameObject of the nested name Text is added to _content through
                // AddChild, not the root of the instantiated prefab.
                var text = Instantiate(_openEffectPrefab).transform.Find(OPEN_EFFECT_BASE).Find(OPEN_EFFECT_NAME).GetComponent<Text>();
                text.text = effectName.OpenEffectName;
                _content.transform.AddChild(text.gameObject);
                // Status rows are added straight after their effect's name. For example, effects A
                // (two statuses) and B (one) give A, A1 name, A1 value, A2 name, A2 value, B, B1
                // name, B1 value.
                ViewOpenEffect(effectName.OpenEffectStatusList);
            }
        }
        
        void ViewOpenEffect(List<IOpenEffectStatusViewModel> statusList) {
            
            foreach (var status in statusList) {
                // One status prefab instance supplies two children, a name and a value. Each is
                // added to _content separately, name first.
                var go = Instantiate(_openStatusEffectPrefab).gameObject;
                var name  = go.transform.Find(OPEN_STATUS_EFFECT_NAME);
                name.gameObject.GetComponent<Text>().text = status.Name;
                _content.transform.AddChild(name.gameObject);
                var value = go.transform.Find(OPEN_STATUS_EFFECT_VALUE);
                value.gameObject.GetComponent<Text>().text = status.Value;
                _content.transform.AddChild(value.gameObject);
            }
        }
        
        public override IEnumerator Open()
        {
            yield return _popupAnimation.PlayAsync("SubPageIndexAnimation_Open");
        }
        
        public override IEnumerator Close()
        {
            yield return _popupAnimation.PlayAsync("SubPageIndexAnimation_Close");
            // The object is deactivated only after the close animation coroutine has finished.
            gameObject.SetActive(false);
        }

        private IObservable<UniRx.Unit> OnClickCloseButton()
        {
            return _closeButton.OnClickAsObservable(30);
        }

		private void Start()
		{
			OnClickCloseButton()
                .Subscribe(_ =>
				{
                    // The Close coroutine is started on this component, and CloseAll runs right
                    // away without waiting for the animation to end.
                    StartCoroutine(Close());
                    PopupController.Instance.CloseAll();
				})
                .AddTo(this);
		}
    }
}
