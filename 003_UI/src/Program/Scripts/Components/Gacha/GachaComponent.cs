/*
 * Wraps the gacha list and gacha purchase requests around the repository's shared instance. The
 * single instance is built in the static constructor rather than on first use, so Instance only
 * ever returns that object.
 */
using System;
using System.Collections.Generic;
using Program.Scripts.Domains.Gacha;
using Program.Scripts.Domains.GachaCategory;
using UniRx;

namespace Program.Scripts.Components.Gacha
{
    public class GachaComponent
    {
        static readonly GachaComponent _instance;
        private readonly GachaRepository _repository;

        static GachaComponent(){
            _instance = new GachaComponent(GachaRepository.GetInstance());
        }

        GachaComponent(GachaRepository repository)
        {
            _repository = repository;
        }

        public static GachaComponent Instance
        {
            get
            {
                return _instance;
            }

        }

        public IObservable<List<GachaCategory>> GetGachaList()
        {
            return _repository.GetGachaList();
        }

        /// <summary>
        /// gachaID is forwarded unchanged; any checks on it are up to the repository.
        /// </summary>
        public IObservable<ReceivedGachaResult> BuyGacha(int gachaID)
        {
            return _repository.BuyGacha(gachaID);
        }
    }
}
