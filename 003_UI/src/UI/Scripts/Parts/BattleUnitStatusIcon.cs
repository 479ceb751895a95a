/*
 * Shows one status-effect icon. ChangeIcon sets the sprite and turns blinking on or off from an
 * IUnitStatusIcon, and a null icon deactivates the GameObject instead. Awake caches the Image and
 * the BlinkGraphic that RequireComponent ensures are present.
 */
using System;
using BattleStage.Scripts.Domain;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    /// <summary>
    /// 状態異常(本処理では、状態バフ、状態デバフ、状態異常一般を全て状態異常)管理下表示制御モジュール
    /// </summary>
    [RequireComponent(typeof(Image), typeof(BlinkGraphic))]
    public class BattleUnitStatusIcon : MonoBehaviour
    {
        /// <summary>
        /// Icons can be compared with one another and expose a SortGroup and a Priority; this class
        /// itself reads only the sprite and the blink flag.
        /// </summary>
        public interface IUnitStatusIcon : IComparable<IUnitStatusIcon>
        {
            Sprite GetSprite();
            bool ShouldBlink { get; }
            StateSortGroup SortGroup { get; }
            int Priority { get; }
        }

        Image _icon;
        BlinkGraphic _blinker;
        CompositeDisposable _subscriptions;

        //状態異常表示セット
        public void ChangeIcon(IUnitStatusIcon icon)
        {
            // Disposes the subscriptions held for the previous icon before either branch runs.
            _subscriptions.Clear();

            if (icon == null)
            {
                // A null icon hides this slot, and a later call with a non-null icon activates it
                // again.
                gameObject.SetActive(false);
                return;
            }
            
            gameObject.SetActive(true);
            _icon.sprite = icon.GetSprite();
            _blinker.enabled = icon.ShouldBlink;
        }

        void Awake()
        {
            _subscriptions = new CompositeDisposable().AddTo(this);
            _icon = GetComponent<Image>();
            _blinker = GetComponent<BlinkGraphic>();
        }
    }
}
