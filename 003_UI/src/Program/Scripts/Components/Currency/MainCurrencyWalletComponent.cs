/*
 * Lazily created singleton that hands main currency wallet requests to the repository singleton
 * and returns its observable unchanged.
 */
using System;
using UnityEngine.Networking;
using UniRx;
using Program.Scripts.Domains.Currency.Wallet;

namespace Program.Scripts.Components.Currency
{
    public class MainCurrencyWalletComponent
    {
        private static MainCurrencyWalletComponent _instance;

        private readonly IMainCurrencyWalletRepository _repository;

        /// <summary>
        /// The first read builds the instance from MainCurrencyWalletRepository.GetInstance, and
        /// later reads reuse it.
        /// </summary>
        public static MainCurrencyWalletComponent Instance
        {
            get
            {
                if (_instance != null) return _instance;
                _instance = new MainCurrencyWalletComponent(MainCurrencyWalletRepository.GetInstance());
                return _instance;
            }
        }
        
        private MainCurrencyWalletComponent(IMainCurrencyWalletRepository repository)
        {
            _repository = repository;
        }

        /// <summary>
        /// Nothing is cached or transformed here; each call asks the repository again.
        /// </summary>
        public IObservable<MainCurrencyWallet> Get()
        {
            return _repository.Get();
        }
    }
}
