/*
 * Lazily created singleton that forwards Restore to its loader. TorvatraPcStore waits on Restore
 * before reporting products. Instance builds the repository from
 * TorvatraProductLoader.GetInstance() on first use and reuses it afterwards.
 */
using System;
using Program.Scripts.Infrastructures.Loaders;
using UniRx;

namespace Program.Scripts.Components.Payment.Store
{
    public class TorvatraProductRepository
    {
        private static TorvatraProductRepository _instance;
        private readonly TorvatraProductLoader _loader;

        internal TorvatraProductRepository(TorvatraProductLoader loader)
        {
            this._loader = loader;
        }

        public static TorvatraProductRepository Instance()
        {
            if (_instance != null)
            {
                return _instance;
            }
            _instance = new TorvatraProductRepository(TorvatraProductLoader.GetInstance());
            return _instance;
        }

        public IObservable<Unit> Restore()
        {
            // Returns the loader's observable unchanged, so when the restore runs and what it
            // emits are decided by the loader.
            return _loader.Restore();
        }
    }
}
