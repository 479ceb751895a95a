using System;
using BattleStage.Scripts.Domain.BattleUnit.Skill;
using UI.Scripts.Page;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts.BattleStatusFlyText
{
    /// <summary>
    /// Follows a unit on the battle canvas and shows the name of each status applied to it for a
    /// while, in the bad-state color for a bad state. It goes away with the unit.
    /// </summary>
    public class BattleStatusFlyText : MonoBehaviour
    {
        [SerializeField] private Text _text;
        [SerializeField] private Color _goodStateColor = Color.white;
        [SerializeField] private Color _badStateColor = Color.red;
        [SerializeField] private float _showSeconds = 1f;

        private GameObject _target;
        private BattleUiView _uiView;
        private readonly SerialDisposable _hideTimer = new SerialDisposable();

        public void Bind(GameObject target, IObservable<StatusFlyTextParam> onApplyStatusAsObservable, BattleUiView uiView)
        {
            _target = target;
            _uiView = uiView;
            _text.gameObject.SetActive(false);
            _hideTimer.AddTo(this);
            onApplyStatusAsObservable.Subscribe(Show).AddTo(this);
        }

        private void Show(StatusFlyTextParam param)
        {
            _text.text = param.Name;
            _text.color = param.Category.IsBadState() ? _badStateColor : _goodStateColor;
            _text.gameObject.SetActive(true);
            _hideTimer.Disposable = Observable.Timer(TimeSpan.FromSeconds(_showSeconds))
                .Subscribe(_ => _text.gameObject.SetActive(false));
        }

        private void LateUpdate()
        {
            if (_uiView == null)
            {
                return;
            }
            if (_target == null)
            {
                Destroy(gameObject);
                return;
            }
            transform.localPosition = _uiView.ChangeCanvasPoint(_target.transform.position);
        }
    }
}
