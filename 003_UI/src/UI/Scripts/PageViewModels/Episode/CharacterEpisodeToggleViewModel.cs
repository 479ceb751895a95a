/*
 * Backs the character episode tab: a sortable thumbnail list of character stories and the scene
 * card of the selected one. _sortSubject feeds the thumbnail list, re-applying the current
 * condition to _storyList on each push, and _currentSelectSubject, which every thumbnail shares,
 * drives which scene card is shown. When a scene card reports that an episode was read,
 * ReadingEpisodeResult records the result, swaps the newly opened episode into its story, rebuilds
 * the list and card, and notifies the view. Initialized can be called after construction to
 * re-push the first selected character.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Character.Master;
using Program.Scripts.Domains.Episode.Character;
using Program.Scripts.Domains.Episode.Character.SortAndFilter;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.Episode;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.PageViewModels.Episode
{
  public class CharacterEpisodeToggleViewModel : ICharacterEpisodeToggleViewModel
  {
    private readonly SlideListCharaEpisodeViewModel _charaEpisodeList;
    private readonly List<CharacterStory> _storyList;
    private readonly List<EpisodeCharacterThumbnailViewModel> _characterViewModelList;

    private readonly ReactiveProperty<ICharacterSceneCardViewModel> _characterSceneCardListSubject =
      new ReactiveProperty<ICharacterSceneCardViewModel>();

    private readonly BehaviorSubject<CharacterStory> _currentSelectSubject;
    private readonly GroupID _firstSelectCharaID;
    private readonly BehaviorSubject<EpisodeCharacterSortAndFilter> _sortSubject;

    private readonly BehaviorSubject<EpisodeSortType> _sortTypeSubject =
      new BehaviorSubject<EpisodeSortType>(EpisodeSortType.Default);

    private readonly Subject<ICharacterEpisodeToggleViewModel> _showEndEpisodeReadingPopupSubject =
      new Subject<ICharacterEpisodeToggleViewModel>();

    private SortOrder _sortOrder = SortOrder.Descending;

    public CharacterEpisodeToggleViewModel(List<CharacterStory> characterStoryList, GroupID selectedCharaID = null)
    {
      _firstSelectCharaID = selectedCharaID;
      _storyList = characterStoryList;

      // Uses == on GroupID; a missing ID or no match leaves the initial selection null.
      CharacterStory firstSelectStory = selectedCharaID != null
        ? _storyList.FirstOrDefault(x => x.CharacterModel.Group.GroupID == selectedCharaID)
        : null;
      _currentSelectSubject = new BehaviorSubject<CharacterStory>(firstSelectStory);

      _sortSubject = new BehaviorSubject<EpisodeCharacterSortAndFilter>(EpisodeCharacterSortAndFilter.Default);

      // A BehaviorSubject replays its current value on subscribe, so OnClickThumbnail runs at once
      // with the first selection, or clears the card for null. DistinctUntilChanged then skips
      // pushes equal to the previous one, so re-selecting the current story does not rebuild the
      // card.
      _currentSelectSubject.DistinctUntilChanged().Subscribe(OnClickThumbnail);

      // Every push to _sortSubject sorts and filters the current contents of _storyList and builds
      // fresh thumbnail view models. Re-pushing the same condition is therefore how the list is
      // refreshed after _storyList changes.
      var readOnlyReactiveProperty =
        _sortSubject.Select(condition => condition.Apply(_storyList))
          .Select(storyList =>
            storyList.Select(episode => new EpisodeCharacterThumbnailViewModel(episode, _currentSelectSubject)).Cast<ICommonCharacterThumbnailViewModel>().ToList())
          .ToReadOnlyReactiveProperty();

      _charaEpisodeList = new SlideListCharaEpisodeViewModel(readOnlyReactiveProperty);
    }

    public ISlideListCharaEpisodeViewModel CharaEpisodeList
    {
      get { return _charaEpisodeList; }
    }

    public IObservable<ICharacterSceneCardViewModel> CharacterSceneCardList
    {
      get { return _characterSceneCardListSubject; }
    }

    public GameType GameType
    {
      get { return GameType.Normal; }
    }

    public IObservable<EpisodeSortType> SortType
    {
      get { return _sortTypeSubject; }
    }

    public IObservable<ICharacterEpisodeToggleViewModel> ShowEndEpisodeReadingPopupObservable
    {
      get { return _showEndEpisodeReadingPopupSubject; }
    }

    public CharacterEpisodeRead CharacterEpisodeRead { get; private set; }
    public EpisodeKind EpisodeKind { get; private set; }

    public void OnClickSortButton(EpisodeSortType sortType)
    {
      // 連続タップかどうかの判定の順番があるからこの順番を守ること
      _sortTypeSubject.OnNext(sortType);

      // Each tap resets the direction: character name sorts ascending, every other type
      // descending, e.g. name after a descending toggle becomes ascending again.
      _sortOrder = sortType == EpisodeSortType.CharacterName
        ? SortOrder.Ascending
        : SortOrder.Descending;

      _sortSubject.OnNext(new EpisodeCharacterSortAndFilter(_sortOrder, sortType));
    }

    public void OnClickSortOrderToggle(SortOrder sort)
    {
      // Keeps the current sort type and replaces only its direction.
      _sortSubject.OnNext(_sortSubject.Value.WithSortOrder(sort));
    }

    private void OnClickThumbnail(CharacterStory selectCharaStory)
    {
      if (selectCharaStory == null)
      {
        _characterSceneCardListSubject.Value = null;
        return;
      }

      // Each new card is subscribed so that finishing an episode on it comes back to
      // ReadingEpisodeResult.
      var viewModel = new CharacterSceneCardViewModel(selectCharaStory);
      viewModel.ShowEndEpisodeReadingPopupObservable
        .Subscribe(ReadingEpisodeResult);

      _characterSceneCardListSubject.Value = viewModel;
    }

    private void ReadingEpisodeResult(ICharacterEpisodeViewModel viewModel)
    {
      CharacterEpisodeRead = viewModel.CharacterEpisodeRead;
      EpisodeKind = viewModel.CharacterEpisode.EpisodeKind;

      // No read result: the list is still rebuilt and the view still notified, but the card and
      // stories are left as they are.
      if (CharacterEpisodeRead == null)
      {
        _sortSubject.OnNext(_sortSubject.Value);
        _showEndEpisodeReadingPopupSubject.OnNext(this);
        return;
      }

      // 解放されたエピソードが含まれるストーリーを検索
      CharacterStory story = SearchStory(viewModel.CharacterEpisodeRead.NewOpenCharacterEpisode);

      // 解放されたエピソードが含まれるキャラストーリーがない時はシーンカードリストをリセットする
      if (story == null)
      {
        _sortSubject.OnNext(_sortSubject.Value);
        _showEndEpisodeReadingPopupSubject.OnNext(this);
        return;
      }

      // 選択されたキャラのストーリーを解放後のデータに更新する
      _storyList.RemoveAll(x => x.CharacterModel.Group.GroupID.Equals(story.CharacterModel.Group.GroupID));
      _storyList.Add(story);
      _sortSubject.OnNext(_sortSubject.Value);

      // シーンカードの更新
      var newViewModel = new CharacterSceneCardViewModel(story);
      newViewModel.ShowEndEpisodeReadingPopupObservable.Subscribe(ReadingEpisodeResult);
      _characterSceneCardListSubject.Value = newViewModel;

      _showEndEpisodeReadingPopupSubject.OnNext(this);
    }

    /// <summary>
    /// Finds the first story whose normal episodes contain the same EpisodeID and replaces that
    /// episode in the story's own list, so the returned story is already changed. Returns null for
    /// a null episode or when no story holds the ID.
    /// </summary>
    private CharacterStory SearchStory(CharacterEpisode episode)
    {
      if (episode == null)
      {
        return null;
      }

      foreach (var story in _storyList)
      {
        var targetEpisode = story.CharacterNormalEpisodes.FirstOrDefault(x => x.EpisodeID.Equals(episode.EpisodeID));
        if (targetEpisode != null)
        {
          story.CharacterNormalEpisodes.Remove(targetEpisode);
          story.CharacterNormalEpisodes.Add(episode);
          return story;
        }
      }

      return null;
    }

    /// <summary>
    /// The card is cleared directly as well, because if the selection is already null
    /// DistinctUntilChanged drops the push and OnClickThumbnail would not run.
    /// </summary>
    public void Deselect()
    {
      _characterSceneCardListSubject.Value = null;
      _currentSelectSubject.OnNext(null);
    }

    /// <summary>
    /// Does nothing without a first character ID or a matching story. Because of
    /// DistinctUntilChanged, pushing a story equal to the current selection does not rebuild the
    /// card.
    /// </summary>
    public void Initialized()
    {
      if (_firstSelectCharaID == null)
        return;

      CharacterStory story = _storyList.FirstOrDefault(x => x.CharacterModel.Group.GroupID.Equals(_firstSelectCharaID));
      if (story == null)
        return;

      _currentSelectSubject.OnNext(story);
    }
  }
}
