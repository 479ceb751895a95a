// Stand-in for Unity IAP (UnityEngine.Purchasing.Extension): purchasing modules, which register
// their stores when the configuration is built.
namespace UnityEngine.Purchasing.Extension
{
    public interface IPurchasingBinder
    {
        void RegisterStore(string name, IStore store);
    }

    public interface IPurchasingModule
    {
        void Configure(IPurchasingBinder binder);
    }

    public abstract class AbstractPurchasingModule : IPurchasingModule
    {
        private IPurchasingBinder _binder;

        public void Configure(IPurchasingBinder binder)
        {
            _binder = binder;
            Configure();
        }

        public abstract void Configure();

        protected void RegisterStore(string name, IStore store)
        {
            _binder.RegisterStore(name, store);
        }
    }
}
