/*
 * Exposes the player's gold amount through one instance, built when the type is first used, that
 * holds a gold repository on the shared API client. GetGold forwards straight to that repository.
 */
using System;
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.Item;
using UniRx;

namespace Program.Scripts.Components.Item
{
    public class HavingGoldComponent
    {
        private static readonly HavingGoldComponent _instance;
        private GoldRepository _repository;

        static HavingGoldComponent()
        {
            _instance = new HavingGoldComponent(new GoldRepository(ApiClient.GetInstance()));
        }

        HavingGoldComponent(GoldRepository repository)
        {
            _repository = repository;
        }

        public static HavingGoldComponent Instance
        {
            get { return _instance; }
        }

        public IObservable<int> GetGold()
        {
            return this._repository.GetGold();
        }
    }
}
