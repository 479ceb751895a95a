/*
 * Broadcasts purchase successes: NoticeBuySuccess pushes one Unit to every current subscriber of
 * OnBuySuccess. The static Instance is created when the type loads, and an instance made with the
 * public constructor has its own separate subject.
 */
using UniRx;

namespace Program.Scripts.Domains.Shop
{
    public class ShopNotification
    {
        readonly Subject<Unit> _buySuccessSubject = new Subject<Unit>();

        public static ShopNotification Instance => _instance;

        static ShopNotification _instance = new ShopNotification();

        public ShopNotification()
        {
        }

        /// <summary>
        /// A plain Subject replays nothing, so a subscriber sees only successes announced after it
        /// subscribes.
        /// </summary>
        public IObservable<Unit> OnBuySuccess => _buySuccessSubject;

        public void NoticeBuySuccess()
        {
            _buySuccessSubject.OnNext(Unit.Default);
        }
    }
}
