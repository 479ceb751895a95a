/*
 * Turns one domain gacha entry into the state of a gacha button: the constructor copies the draw
 * count, the two button icon IDs, the cost currency icon, amount and type, and the purchase
 * limits. OnClickButton pushes a Unit through a private subject, and listeners reach it through
 * ButtonClickObservable.
 */
using Program.Scripts.Domains.Gacha;
using UI.Scripts.Interfaces.Gacha;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageViewModels.Gacha
{
    public class GachaButtonListViewModel : IGachaButtonListViewModel
    {
        private readonly Subject<Unit> _buttonClickSubject = new Subject<Unit>();

        public GachaButtonListViewModel(Program.Scripts.Domains.Gacha.Gacha gacha)
        {
            GachaID = gacha.GachaId.Value;
            DrawCountAtOnce = gacha.NumberGacheForGroupBuy;
            IconID1 = gacha.GachaButtonLeftResouceId;
            IconID2 = gacha.GachaButtonRightResouceId;
            CurrencyIconID = gacha.GachaCost.CurrencyResourceID;
            RequireCurrency = gacha.GachaCost.CurrencyRequest;
            // ConsumedTimes is wrapped in a reactive property seeded from the gacha's count, so it
            // can be changed and observed later, while every other property stays fixed at
            // construction.
            ConsumedTimes = new IntReactiveProperty(gacha.ConsumedTimes);
            MaxTimes = gacha.NumberAllowForBuy;
            CurrencyType = gacha.GachaCost.GachaCurrencyType;
        }

        public int GachaID { get; }

        public int DrawCountAtOnce { get; }

        public string IconID1 { get; }

        public string IconID2 { get; }

        public string CurrencyIconID { get; }

        public int RequireCurrency { get; }

        /// <summary>
        /// A MaxTimes of -1 makes IsTimesRemain false; any other value, including 0, makes it true.
        /// </summary>
        public bool IsTimesRemain => !( MaxTimes == -1 );

        public ReactiveProperty<int> ConsumedTimes { get; private set; }

        public int MaxTimes { get; }

        public GachaCurrencyType CurrencyType { get; }

        public IObservable<Unit> ButtonClickObservable => _buttonClickSubject;

        public void OnClickButton()
        {
            _buttonClickSubject.OnNext( Unit.Default );
        }
    }
}
