/*
 * Exposes the player's sub-currency amount through one instance, created in the static
 * constructor, with a repository on the shared API client. GetSubCurrency forwards to that
 * repository unchanged.
 */
using System;
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.Item;
using UniRx;

namespace Program.Scripts.Components.Item
{
    public class HavingSubCurrencyComponent
    {
        private static readonly HavingSubCurrencyComponent _instance;
        private SubCurrencyRepository _repository;

        static HavingSubCurrencyComponent()
        {
            // Built eagerly at type initialization, so ApiClient.GetInstance runs the first time
            // this class is touched.
            _instance = new HavingSubCurrencyComponent(new SubCurrencyRepository(ApiClient.GetInstance()));
        }

        HavingSubCurrencyComponent(SubCurrencyRepository repository)
        {
            _repository = repository;
        }

        public static HavingSubCurrencyComponent Instance
        {
            get { return _instance; }
        }

        public IObservable<int> GetSubCurrency()
        {
            return _repository.GetSubCurrency();
        }
    }
}
