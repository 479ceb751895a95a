/*
 * Fronts game-user requests with one lazily created instance over the repository. Reading one's
 * own user through FindMyself or GetUserProfile also pushes the returned MaxPossessionGroup into
 * HavingData for each value emitted, so local holding limits follow the latest server data.
 * Setting a name first gets a text ID from the inspection component and then sends the name
 * together with that ID. Refreshing action points goes to ConsumablePointData instead of the
 * repository, and the remaining methods forward their arguments unchanged.
 */
using System;
using System.Collections.Generic;
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Domains.MyData;
using UniRx;

namespace Program.Scripts.Components.GameUser
{
    public class GameUserComponent
    {
        static GameUserComponent _instance;
        private readonly IGameUserRepository _gameUserRepository;

        GameUserComponent(IGameUserRepository repository)
        {
            _gameUserRepository = repository;
        }

        public static GameUserComponent Instance
        {
            get
            {
                if (_instance != null)
                {
                    return _instance;
                }

                _instance = new GameUserComponent(GameUserRepository.Instance);
                return _instance;
            }
        }

        /// <summary>
        /// Do runs only when the caller subscribes and a user arrives; on an error, HavingData is
        /// not touched.
        /// </summary>
        public IObservable<Domains.GameUser.GameUser> FindMyself()
        {
            return _gameUserRepository
                .FindMyself()
                .Do(x =>
                {
                    HavingData.Instance.UpdatePossesion(x.MaxPossessionGroup);
                });
        }

        /// <summary>
        /// Unlike the other methods, this never uses the repository: the refresh is handled
        /// entirely by ConsumablePointData.
        /// </summary>
        public IObservable<Unit> RefleshAP()
        {
            return ConsumablePointData.Instance.RefleshAPModel();
        }
        
        public IObservable<Domains.GameUser.GameUser> GetUserProfile()
        {
            return _gameUserRepository
                .GetUserProfile()
                .Do(x =>
                {
                    HavingData.Instance.UpdatePossesion(x.MaxPossessionGroup);
                });
        }

        /// <summary>
        /// Another user's profile does not update HavingData, because only one's own limits belong
        /// there.
        /// </summary>
        public IObservable<Domains.GameUser.GameUser> GetOtherUserProfile(int gameUserID)
        {
            return _gameUserRepository.GetOtherUserProfile(gameUserID);
        }

        public IObservable<Unit> SetUserIcon(int userIconID)
        {
            return _gameUserRepository.SetUserIcon(userIconID);
        }

        public IObservable<Unit> SetPartner(int characterID)
        {
            return _gameUserRepository.SetPartner(characterID);
        }

        public IObservable<Unit> ReleasePartner(int characterID)
        {
            return _gameUserRepository.ReleasePartner(characterID);
        }

        /// <summary>
        /// SelectMany starts the save only after the inspection emits a text ID; if the inspection
        /// fails, the name is never sent.
        /// </summary>
        public IObservable<Unit> SetUserName(string nameData)
        {
            return Inspection.InspectionComponent.GetTextID(nameData, false)
                .SelectMany(textId =>
                    _gameUserRepository.SetUserName(nameData, textId)
                );
        }

        public IObservable<Unit> SetUserBirth(uint yearData, uint monthData)
        {
            return _gameUserRepository.SetUserBirth(yearData, monthData);
        }

        public IObservable<List<Domains.GameUser.UserIcon>> GetUserIconList()
        {
            return _gameUserRepository.GetUserIconList();
        }
        
        public IObservable<Unit> SeenUserIconList()
        {
            return _gameUserRepository.SeenUserIconList();
        }

        public IObservable<List<Domains.GameUser.UserIcon>> GetSpecialIconList()
        {
            return _gameUserRepository.GetSpecialIconList();
        }
        
        public IObservable<Unit> SeenSpecialIconList()
        {
            return _gameUserRepository.SeenSpecialIconList();
        }

        public IObservable<ExpansionResult> AddExpansionEquipment()
        {
            return _gameUserRepository.AddExpansionEquipment();
        }

        public IObservable<ExpansionResult> AddExpansionCharacter()
        {
            return _gameUserRepository.AddExpansionCharacter();
        }
    }
}
