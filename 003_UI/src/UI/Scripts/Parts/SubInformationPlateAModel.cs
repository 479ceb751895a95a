/*
 * Gathers the user header plate's data: name, icon resource ID, rank, AP and BP each live in their
 * own sub-model, and this class forwards getters and Change calls to them. OnChangeParameter
 * merges all five change streams into one, and OnClickPlate opens the user profile. The
 * parameterless constructor starts every sub-model at zero or empty values, while GetDummy builds
 * one from fixed literals through the five-argument constructor.
 */
namespace UI.Scripts.Parts
{
    using System;
    using System.Collections.Generic;
    using UI.Scripts.PageTransitions.Profile;
    using UI.Scripts.Route;

    using UniRx;

    public class SubInformationPlateAModel
    {
        readonly SubInformationPlateAUserNameModel _userNameModel;

        readonly SubInformationPrateAUserIconModel _iconModel;

        readonly SubInformationPlateAUserRankModel _userRankModel;

        /// <summary>
        /// AP and BP use the same point model type as two separate instances. Every AP method reads
        /// or writes _apModel, and every BP method reads or writes _bpModel.
        /// </summary>
        readonly SubInformationPlateAUserPointModel _apModel;

        readonly SubInformationPlateAUserPointModel _bpModel;

        public SubInformationPlateAModel()
        {
            _iconModel = new SubInformationPrateAUserIconModel(string.Empty);
            _apModel = new SubInformationPlateAUserPointModel(0, 0, 0);
            _bpModel = new SubInformationPlateAUserPointModel(0, 0, 0);
            // The name starts as the text "0", not as an empty string.
            _userNameModel = new SubInformationPlateAUserNameModel("0");
            _userRankModel = new SubInformationPlateAUserRankModel(0, 0, 0);
        }

        /// <summary>
        /// Stores the given sub-models without checking them for null. The icon model is a class,
        /// so the caller and this plate share the same icon instance.
        /// </summary>
        public SubInformationPlateAModel(SubInformationPlateAUserNameModel userNameModel,
            SubInformationPrateAUserIconModel iconModel,
            SubInformationPlateAUserRankModel userRankModel,
            SubInformationPlateAUserPointModel apModel,
            SubInformationPlateAUserPointModel bpModel)
        { 
            _iconModel = iconModel;
            _apModel = apModel;
            _bpModel = bpModel;
            _userNameModel = userNameModel;
            _userRankModel = userRankModel;
        }

        public void OnClickPlate()
        {
            // The profile transition is fetched from PopupController and then handed to
            // TransitionController to run.
            var transition = PopupController.Instance.GetTransition<UserProfileTransition>();
            TransitionController.Instance.Transition(transition);
        }

        public IObservable<string> OnChangeResourceID()
        {
            return _iconModel.OnChangeCharacterIconImage();
        }

        public IObservable<Unit> OnChangeParameter()
        {
            // The icon stream is converted to Unit so it can sit in the same list as the other
            // four streams.
            var observbes = new List<IObservable<Unit>>()
                {
                    _userNameModel.OnChangeName(),
                    _userRankModel.OnChengeModel()
                    ,_apModel.OnChengeModel()
                    ,_bpModel.OnChengeModel()
                    ,_iconModel.OnChangeCharacterIconImage().AsUnitObservable()
                };

            // The merged stream emits a Unit whenever any sub-model reports a change. Because the
            // icon stream replays its current value, a new subscriber gets one Unit straight away.
            return Observable.Merge(observbes);
        }

        public void SetCharacterResourceID(string characterResourceID)
        {
            // Has the same effect as ChangeIcon: both set the icon model's resource ID.
            _iconModel.ChangeIcon(characterResourceID);
        }

        public string GetUserCurrentAP()
        {
            return _apModel.GetUserCurrentPointToString();
        }

        public string GetUserMaxAP()
        {
            return _apModel.GetUserMaxPointToString();
        }

        public int GetRecoveryRemainTimeAP()
        {
            return _apModel.RecoveryRemainTime;
        }

        public string GetUserCurrentBP()
        {
            return _bpModel.GetUserCurrentPointToString();
        }
        
        public string GetUserMaxBP()
        {
            return _bpModel.GetUserMaxPointToString();
        }

        public int GetRecoveryRemainTimeBP()
        {
            return _bpModel.RecoveryRemainTime;
        }

        /// <summary>
        /// Returns the live icon model, so changes made through it also reach OnChangeResourceID
        /// and OnChangeParameter subscribers.
        /// </summary>
        public SubInformationPrateAUserIconModel GetIconModel()
        {
            return _iconModel;
        }

        public string GetUserName()
        {
            return _userNameModel.GetUserName();
        }

        public SubInformationPlateAUserNameModel GetUserNameModel()
        {
            return _userNameModel;
        }

        public string GetUserRankToString()
        {
            // The rank comes back as a string, while the two rank point getters return ints.
            return _userRankModel.GetUserRank();
        }

        public int GetNextRankPoint()
        {
            return _userRankModel.GetUserNextRankPoint();
        }

        public int GetCurrentRankPoint()
        {
            return _userRankModel.GetCurrentRankPoint();
        }

        public SubInformationPlateAUserPointModel GetUserAPModel()
        {
            return _apModel;
        }

        public SubInformationPlateAUserPointModel GetUserBPModel()
        {
            return _bpModel;
        }

        public SubInformationPlateAUserRankModel GetUserRankModel()
        {
            return _userRankModel;
        }

        public string GetResourceID()
        {
            return _iconModel.GetCharacterIconResourceID();
        }

        public void ChangeCurrentAP(int currentAP)
        {
            // AP changes go to _apModel; whether OnChangeParameter emits depends on that
            // sub-model's own OnChengeModel stream.
            _apModel.ChangeUserCurrentPoint(currentAP);
        }

        public void ChangeMaxAP(int maxAP)
        {
            _apModel.ChangeUserMaxPoint(maxAP);
        }

        public void ChangeCurrentBP(int currentBP)
        {
            _bpModel.ChangeUserCurrentPoint(currentBP);
        }

        public void ChangeMaxBP(int maxBP)
        {
            _bpModel.ChangeUserMaxPoint(maxBP);
        }

        public void ChangeRank(int rank)
        {
            _userRankModel.ChangeUserRank(rank);
        }

        public void ChangeCurrentRankPoint(int currentRankPoint)
        {
            _userRankModel.ChangeCurrentRankPoint(currentRankPoint);
        }

        public void ChangeNextRankPoint(int nextRankPoint)
        {
            _userRankModel.ChangeNextRankPoint(nextRankPoint);
        }

        public void ChangeUserName(string userName)
        {
            _userNameModel.ChangeUserName(userName);
        }

        public void ChangeIcon(string resourceID)
        {
            _iconModel.ChangeIcon (resourceID);
        }

        /// <summary>
        /// Builds a filled instance through the five-argument constructor from fixed literal
        /// values, with no link to stored user data.
        /// </summary>
        public static SubInformationPlateAModel GetDummy()
        {
            var userNameModel = new SubInformationPlateAUserNameModel("Player1");
            var iconModel = new SubInformationPrateAUserIconModel("ch9900");
            var rankModel = new SubInformationPlateAUserRankModel(1, 10, 40);
            var apModel = new SubInformationPlateAUserPointModel(0, 999, 180);
            var bpModel = new SubInformationPlateAUserPointModel(0, 10, 1200);
            return new SubInformationPlateAModel(userNameModel, iconModel, rankModel, apModel, bpModel);
        }
    }
}
