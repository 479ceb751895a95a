/*
 * Lazily creates one shared front for the login bonus repository. GetLoginBonusData forwards
 * unchanged and returns the repository's login bonus stream.
 */
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.LoginBonus;
using UniRx;

namespace Program.Scripts.Components.LoginBonus
{
    public class LoginBonusComponent
    {
        private static LoginBonusComponent _instance;
        
        private readonly ILoginBonusRepository _repository;

        private LoginBonusComponent(
            ILoginBonusRepository repository
        )
        {
            _repository = repository;
        }
        
        /// <summary>
        /// Built on the first call from the repository's shared instance; later calls return the
        /// same object.
        /// </summary>
        public static LoginBonusComponent GetInstance()
        {
            if (_instance != null) {　return _instance; }    
            _instance = new LoginBonusComponent(LoginBonusRepository.GetInstance());
            return _instance;
        }
        
        public IObservable<Domains.LoginBonus.LoginBonus> GetLoginBonusData()
        {
            return _repository.GetLoginBonusData();
        }        
    }
}
