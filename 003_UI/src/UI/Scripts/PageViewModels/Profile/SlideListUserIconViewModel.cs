/*
 * Runs the user-icon change screen. It has two slide lists, one of character icons and one of
 * special icons, and each wraps its icons in item view models that report taps through two
 * subjects the list owns. A list reacts to a tapped item by deselecting the others in that list
 * and toggling the tapped one. The change view model merges both lists to track the selected item
 * and the last tapped icon. Switching tabs deselects items in both lists, which share one toggle
 * subject, and the decision button sends the last tapped icon's ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.GameUser;
using UI.Scripts.Interfaces.UserProfile;
using UniRx;
using Vexe.Runtime.Extensions;

namespace UI.Scripts.PageViewModels.Profile
{
    public class SlideListUserIconViewModel : ISlideListUserIconViewModel
    {
        public SlideListUserIconViewModel(List<UserIcon> userIconList, Subject<Unit> changeToggle)
        {
            var userImageDataList = new List<UserIconSettingViewModel>();
            // An empty icon list gives an empty item list, and the subscriptions below then have
            // nothing to update.
            if (userIconList.Count != 0)
            {
                userIconList.Foreach(x =>
                {
                    // _userIconSetting and _selectUserIcon are already created by their field
                    // initializers, which run before this body, so every item shares these two
                    // subjects.
                    userImageDataList.Add(new UserIconSettingViewModel(x, _userIconSetting, _selectUserIcon));
                });
            }

            UserImageDataList = userImageDataList.Cast<IUserIconSettingViewModel>().ToList();
            _changeToggleSubject = changeToggle;
            SetObservable(userImageDataList);
        }

        public List<IUserIconSettingViewModel> UserImageDataList { get; }

        public IObservable<UserIconSettingViewModel> UserIconSetting
        {
            get { return _userIconSetting; }
        }

        public IObservable<UserIcon> OnClickUserIconModel
        {
            get { return _selectUserIcon; }
        }

        public IObservable<Unit> ChangeToggle
        {
            get { return _changeToggleSubject; }
        }

        private void SetObservable(List<UserIconSettingViewModel> userImageDataList)
        {
            // An item emits itself when tapped while unselected and null when tapped while
            // selected. Every other item in this list is cleared, then the emitted item's Select
            // flips it from false to true. With null, every item in the list ends unselected.
            UserIconSetting.Subscribe(selectData =>
            {
                //リストの中で非選択状態のものへの応答
                userImageDataList.Where(x => selectData != x).Foreach(x => { x.NotSelect(); });
                if (selectData == null)
                {
                    return;
                }

                // 選択した人への応答
                selectData.Select();
            });
            // Clears every item in this list without emitting through the selection subject, so
            // the caller resets SelectData itself.
            ChangeToggle.Subscribe(_ =>
            {
                userImageDataList.Foreach(x => { x.NotSelect(); });
            });
        }

        private readonly Subject<Unit> _changeToggleSubject;
        private readonly Subject<UserIconSettingViewModel> _userIconSetting = new Subject<UserIconSettingViewModel>();
        private readonly Subject<UserIcon> _selectUserIcon = new Subject<UserIcon>();
    }

    public class UserIconChangeViewModel : IUserIconChangeViewModel
    {
        public UserIconChangeViewModel(List<UserIcon> charaList, List<UserIcon> specialList,
            Subject<Unit> updateProfile)
        {
            // Both lists receive the same _changeToggle subject, so one ChangeToggle call clears
            // items in both.
            var charaSlideList = new SlideListUserIconViewModel(charaList, _changeToggle);
            _characterListData.Value = charaSlideList;
            var specialSlideList = new SlideListUserIconViewModel(specialList, _changeToggle);
            _specialListData.Value = specialSlideList;
            _updateProfile = updateProfile;
            // SelectData follows the latest emission from either list, including null when an item
            // is tapped off.
            Observable.Merge(charaSlideList.UserIconSetting, specialSlideList.UserIconSetting)
                .Subscribe(SetSelectData);
            Observable.Merge(charaSlideList.OnClickUserIconModel, specialSlideList.OnClickUserIconModel)
                .Subscribe(userIconData => { _selectUserIcon = userIconData; });
        }

        public IObservable<ISlideListUserIconViewModel> CharacterListData
        {
            get { return _characterListData; }
        }

        public IObservable<ISlideListUserIconViewModel> SpecialListData
        {
            get { return _specialListData; }
        }

        public IObservable<IUserIconSettingViewModel> SelectData
        {
            get { return _selectData; }
        }

        public void OnClickCancelButton()
        {
            _updateProfile.OnNext(Unit.Default);
        }

        public void OnClickDecisionButton()
        {
            // Sends the last tapped icon's ID. The popup shows on success and on error, but the
            // profile refresh runs only on success.
            Program.Scripts.Components.GameUser.GameUserComponent.Instance.SetUserIcon(_selectUserIcon.ID)
                .Subscribe(_ =>
                    {
                        _showPopupSubject.OnNext(Unit.Default);
                        _updateProfile.OnNext(Unit.Default);
                    },
                    error =>
                    {
                        _showPopupSubject.OnNext(Unit.Default);
                    });
        }

        public IObservable<Unit> ShowPopup
        {
            get
            {
                return _showPopupSubject;
            }
        }


        public void ChangeToggle()
        {
            _changeToggle.OnNext(Unit.Default);
            // Cleared here because NotSelect on the items does not emit through the selection
            // subject.
            _selectData.Value = null;
        }

        private void SetSelectData(UserIconSettingViewModel data)
        {
            _selectData.Value = data;
        }

        private readonly ReactiveProperty<ISlideListUserIconViewModel> _characterListData =
            new ReactiveProperty<ISlideListUserIconViewModel>();

        private readonly ReactiveProperty<ISlideListUserIconViewModel> _specialListData =
            new ReactiveProperty<ISlideListUserIconViewModel>();


        private readonly Subject<Unit> _updateProfile;
        private readonly ReactiveProperty<IUserIconSettingViewModel> _selectData =
            new ReactiveProperty<IUserIconSettingViewModel>();

        private UserIcon _selectUserIcon;
        private readonly Subject<Unit> _showPopupSubject = new Subject<Unit>();
        private readonly Subject<Unit> _changeToggle = new Subject<Unit>();
    }

    public class UserIconSettingViewModel : IUserIconSettingViewModel
    {
        public UserIconSettingViewModel(UserIcon data, Subject<UserIconSettingViewModel> settingSubject,
            Subject<UserIcon> selectUserIconSubject)
        {
            _userIcon = data;
            UserImageID = data.UserImageID;
            IsNew = data.IsNew;
            IsSetting = data.IsSetting;
            StatusType = data.StatusType;
            StatusUpValue = data.StatusUpValue;
            _selectUserIcon = settingSubject;
            _userIconData = selectUserIconSubject;
            _isSelect = false;
        }

        public IObservable<UserIconSettingViewModel> SelectUserIcon
        {
            get { return _selectUserIcon; }
        }

        public IObservable<UserIcon> UserIconData
        {
            get { return _userIconData; }
        }

        public string UserImageID { get; }

        public bool IsNew { get; }

        public bool IsSetting { get; }

        public UIEnum.CharacterStatusParameterType StatusType { get; }
        public int StatusUpValue { get; }

        public void OnClickUserImage()
        {
            _userIconData.OnNext(_userIcon);
            // Tapping an unselected item asks the list to select it. Tapping a selected one emits
            // null, so the list clears all items.
            if (!_isSelect)
            {
                _selectUserIcon.OnNext(this);
                return;
            }

            _selectUserIcon.OnNext(null);
        }

        public IObservable<bool> Selected
        {
            get { return _selectedSubject; }
        }

        public void Select()
        {
            // Flips rather than sets, relying on the list having just cleared this item through
            // NotSelect before calling it.
            _isSelect = !_isSelect;
            _selectedSubject.OnNext(_isSelect);
        }

        public void NotSelect()
        {
            _isSelect = false;
            _selectedSubject.OnNext(_isSelect);
        }

        private readonly UserIcon _userIcon;
        private readonly Subject<UserIconSettingViewModel> _selectUserIcon;
        private readonly Subject<UserIcon> _userIconData;
        private bool _isSelect;
        /// <summary>
        /// Plain Subject, so a subscriber added later does not receive the current state.
        /// </summary>
        private readonly Subject<bool> _selectedSubject = new Subject<bool>();
    }
}
