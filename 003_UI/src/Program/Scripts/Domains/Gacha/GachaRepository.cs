/*
 * Serves gacha lists and purchases through one instance, created on first use, whose GachaLoader
 * wraps HavingGachaHttp over ApiClient.GetInstance(). The constructor is private, so GetInstance
 * is the only way to get that instance. Both methods return the loader's observables unchanged.
 */
using System.Collections.Generic;
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.GachaCategory;
using Program.Scripts.Infrastructures.Http.Gacha;
using Program.Scripts.Infrastructures.Loaders.Gacha;
using UniRx;

namespace Program.Scripts.Domains.Gacha
{
    public class GachaRepository : IGachaRepository
    {
        private static GachaRepository _instance;
        
        private readonly GachaLoader _havingGachaLoader;

        private GachaRepository(GachaLoader havingGachaLoader)
        {
            _havingGachaLoader = havingGachaLoader;
        }
        
        public static GachaRepository GetInstance()
        {
            if (_instance != null)
            {
                return _instance;
            }
            
            _instance = new GachaRepository(new GachaLoader(new HavingGachaHttp(ApiClient.GetInstance())));

            return _instance;
        }

        public IObservable<List<GachaCategory.GachaCategory>> GetGachaList()
        {
            return _havingGachaLoader.GetGachaList();
        }

        public IObservable<ReceivedGachaResult> BuyGacha(int gachaID)
        {
            // No limit or cost check happens here; the id goes straight to the loader.
            return _havingGachaLoader.BuyGacha(gachaID);
        }
    }
}
