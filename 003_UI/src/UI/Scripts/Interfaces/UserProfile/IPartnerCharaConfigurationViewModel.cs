/*
 * Drives the partner character setting screen. Thumbnails, the chosen character's data, the owned
 * unit count and the sort name arrive as streams. Sort order is held in a read-only reactive
 * property, next to OnClickSortOrderToggle. OnClickCancelButton and OnClickSetButton take the two
 * presses, and ReleaseSuccessPopup and SetSuccessPopup emit Unit for the popups. IsSelect drives
 * the selection effect, and IsSetPartner drives which button is shown. PlusButtonViewModel and
 * MaxCharacterFrameCount cover the frame count.
 */
using System.Collections.Generic;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.Interfaces.UserProfile
{
    public interface IPartnerCharaConfigurationViewModel
    {
        public IObservable<List<ICommonCharacterThumbnailViewModel>> CharacterThumbnailList { get; }
        public IObservable<ISelectPartnerDataViewModel> CharacterData { get; }
        public IObservable<int> HaveUnit { get; }
        public void OnClickSortButton();
        public IObservable<string> SortName { get; }
        public void OnClickSortOrderToggle(SortOrder sortOrder);
        public IReadOnlyReactiveProperty<SortOrder> SortOrderToggle { get; }
        public void OnClickCancelButton();
        public void OnClickSetButton();

        public IObservable<Unit> ReleaseSuccessPopup { get; }
        public IObservable<Unit> SetSuccessPopup { get; }
        //キャラクターを選んだ演出に使う
        public IObservable<bool> IsSelect { get; }
        //設定しているパートナーかどうかボタン表示用
        public IObservable<bool> IsSetPartner { get; }
        public void SetPopup();
        
        public IPlusButtonViewModel PlusButtonViewModel { get; }
        public IReadOnlyReactiveProperty<int> MaxCharacterFrameCount { get; }
    }
}
