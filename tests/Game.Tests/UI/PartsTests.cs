using BattleStage.Scripts.Domain.BattleUnit;
using Program.Scripts.Domains.Character;
using Start;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Parts;
using UI.Scripts.UIEnum.SortFilterType.Character;
using UniRx;
using UnityEngine;
using Xunit;

namespace Game.Tests.UI
{
    // Shared parts of the lists, bound or changed while they are shown.
    [Collection("engine loop")]
    public class PartsTests
    {
        [Fact]
        public void AThumbnailBoundAfterItsStartShowsItsSelection()
        {
            var thumbnail = new GameObject("UnitThumbnail").AddComponent<CommonUnitThumbnail>();
            SceneKit.WireAll(thumbnail, 0);
            EngineLoop.RunFrames(1);
            var selectedFrame = thumbnail.transform.Find("SelectedFrame").gameObject;
            selectedFrame.SetActive(false);

            thumbnail.Bind(new SelectedUnit());

            Assert.True(selectedFrame.activeSelf);
            Object.Destroy(thumbnail.gameObject);
        }

        private class SelectedUnit : ICommonCharacterThumbnailViewModel
        {
            public int UniqueID => 1;
            public string ResourceID => "Chr0001";
            public int CharacterLevel => 1;
            public ICharacterParametersViewModel CharacterParameters => null;
            public bool DoesDisplayBreakLimt => false;
            public int CurrentBreakLimitCount => 0;
            public bool IsGradeDisplay => false;
            public int Grade => 1;
            public CharacterType CharacterType => default(CharacterType);
            public bool IsFriend => false;
            public IReadOnlyReactiveProperty<bool> IsLockProperty => new BoolReactiveProperty(false);
            public IObservable<bool> IsNew => Observable.Return(false);
            public bool IsTouchable => true;
            public IReadOnlyReactiveProperty<bool> IsGrayOuted => new BoolReactiveProperty(false);
            public IReadOnlyReactiveProperty<int> TapNumber => null;
            public IObservable<bool> IsSelected => Observable.Return(true);
            public void OnClickEvent() { }
            public void OnLongPressEvent() { }
            public IObservable<bool> InOrganization => Observable.Return(false);
            public IObservable<CharacterSortType> SortOrder => null;
            public Element Element => Element.RED;
        }
    }
}
