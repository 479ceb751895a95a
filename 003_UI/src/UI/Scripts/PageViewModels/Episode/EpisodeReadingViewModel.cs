/*
 * Turns an episode-reading aggregate into the page's view-model state: a character episode toggle
 * list, main and event episode card lists, and the held main-currency amount. Selecting a main or
 * event card builds a scene-card slide list for that chapter and publishes a wrapper through a
 * subject, and main scene lists also report when an episode ends. The end-of-reading handlers
 * store the viewed episode, the newly opened character episode and the episode kind in fields.
 * OpenReleaseEpisodePopup later reads and clears those fields, so the release popup can follow the
 * finished popup. OnClickToggle clears every selection and publishes null scene lists.
 */
using System.Collections.Generic;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.Episode;
using UI.Scripts.UIEnum;
using UniRx;
using Program.Scripts.Domains.Episode;
using Program.Scripts.Domains.Episode.Character;
using Program.Scripts.Domains.Episode.Event;
using Program.Scripts.Domains.Episode.Main;
using Program.Scripts.Domains.Episode.Side;
using Program.Scripts.Domains.Currency.Wallet;
using Program.Scripts.Domains.MyData;

namespace UI.Scripts.PageViewModels.Episode
{
  public class EpisodeReadingViewModel : IEpisodeReadingViewModel, ICategoryPlateViewModel, IHavePointHeaderMainCurrencyViewModel
  {
    public EpisodeReadingViewModel(EpisodeReadingAggregate aggregate)
    {
      StartEpisodeType = aggregate.InitialEpisodeType;
      CharaEpisodeToggleList = new CharacterEpisodeToggleViewModel(aggregate.CharacterStories, aggregate.InitialSelectCharaID);
      // When a character episode is finished, ShowEndCharacterEpisodeReading runs and fills the
      // reward and release fields.
      CharaEpisodeToggleList.ShowEndEpisodeReadingPopupObservable
        .Subscribe(ShowEndCharacterEpisodeReading);
      MainEpisodeCardList = new SlideListEpisodeCardViewModel(aggregate.MainStories);
      MainEpisodeCardList.SelectedEpisodeCardViewModelObservable
        .Subscribe(viewModel =>
                   {
                     // Each card selection builds a new scene-card list from that chapter's
                     // episode information, and its end-of-reading stream drives the main finished
                     // and release popups.
                     var sceneCardViewModel = new SlideListSceneCardViewModel(viewModel.EpisodeInfomationList);
                     sceneCardViewModel.ShowEndEpisodeReadingObservable
                       .Subscribe(ShowEndMainEpisodeReading);
                     _mainSceneCardListSubject.OnNext(new MainSceneCardViewModel(viewModel.ChapterNumber, viewModel.ChapterTitle, sceneCardViewModel));
                   });
        EventEpisodeCardList = new SlideListEpisodeCardViewModel(aggregate.EventStories as List<EventStory>);
        EventEpisodeCardList.SelectedEpisodeCardViewModelObservable
        .Subscribe(viewModel =>
        {
            var sceneCardViewModel = new SlideListSceneCardViewModel(viewModel.EpisodeInfomationList);
            // Event scene lists also report when an episode ends, but only errors are acted on:
            // they are logged, and no popup is raised.
            sceneCardViewModel.ShowEndEpisodeReadingObservable
              .Subscribe(_ =>
              {
              }, UnityEngine.Debug.LogException);
             _eventSceneCardListSubject.OnNext(new EventSceneCardViewModel(viewModel.ChapterTitle, sceneCardViewModel));
        });
        // Copies the wallet's main currency total into the property behind HaveCurrencyCount, so
        // the header shows the current amount.
        ConsumableCurrencyData.Instance.MainCurrency.Subscribe(x =>
            {
                _haveCurrencyCountReactiveProperty.Value = x.TotalAmount;
            });
      
    }
    public string CategoryName => "ストーリー閲覧";

    public void OnClickMyPageButton()
    {
    }

    public IObservable<int> HaveCurrencyCount => _haveCurrencyCountReactiveProperty;
    
    public ICharacterEpisodeToggleViewModel CharaEpisodeToggleList { get; }
    public ISlideListEpisodeCardViewModel MainEpisodeCardList { get; }
    public ISlideListEpisodeCardViewModel SideEpisodeCardList { get; }
    public ISlideListEpisodeCardViewModel EventEpisodeCardList { get; }

    /// <summary>
    /// True when the aggregate held at least one event story, since the card list has one entry per
    /// story.
    /// </summary>
    public bool HasEventEpisordCard => EventEpisodeCardList.EpisodeCardViewModelList.Count > 0;
    
    public IObservable<IMainSceneCardViewModel> MainSceneCardList => _mainSceneCardListSubject;
    public IObservable<ISideSceneCardViewModel> SideSceneCardList => _sideSceneCardListSubject;
    public IObservable<IEventSceneCardViewModel> EventSceneCardList => _eventSceneCardListSubject;

    public IObservable<IEpisodeReadingViewModel> FinishedCharacterEpisodePopup => _finishedCharacterEpisodePopupSubject;
    public IObservable<Unit> FinishedMainEpisodePopup => _finishedMainEpisodePopupSubject;
    public IObservable<Unit> ReleaseCharacterEpisodePopup => _releaseCharacterEpisodePopupSubject;
    public IRewardObtainViewModel RewardObtainViewModel { get; private set; }

    private readonly ReactiveProperty<int> _haveCurrencyCountReactiveProperty = new ReactiveProperty<int>();
    /// <summary>
    /// Seeded with null, so a view that subscribes late still gets the current main scene list, or
    /// null while no chapter is selected; the event subject has no such replay.
    /// </summary>
    private readonly BehaviorSubject<IMainSceneCardViewModel> _mainSceneCardListSubject
      = new BehaviorSubject<IMainSceneCardViewModel>(null);
    private readonly Subject<ISideSceneCardViewModel> _sideSceneCardListSubject = new Subject<ISideSceneCardViewModel>();
    private readonly Subject<IEventSceneCardViewModel> _eventSceneCardListSubject = new Subject<IEventSceneCardViewModel>();
    private readonly Subject<IEpisodeReadingViewModel> _finishedCharacterEpisodePopupSubject
          = new Subject<IEpisodeReadingViewModel>();
    private readonly Subject<Unit> _finishedMainEpisodePopupSubject = new Subject<Unit>();
    private readonly Subject<Unit> _releaseCharacterEpisodePopupSubject = new Subject<Unit>();
    public EpisodeType StartEpisodeType { get; }
    
    /// <summary>
    /// Set by ShowEndMainEpisodeReading and kept only when the episode was acquired, so that
    /// OpenReleaseEpisodePopup can raise the release popup after the finished popup.
    /// </summary>
    private EpisodeInfomation _showEpisodeInfomation;
    private CharacterEpisode _newOpenCharacterEpisode;
    private EpisodeKind _episodeKind { get; set; }

    public void OnClickReleaseCharacterEpisodeButton()
    {
       
    }

    /// <summary>
    /// Clears the character, main and event selections. The null pushes tell views to hide the
    /// scene lists, because Deselect itself emits nothing.
    /// </summary>
    public void OnClickToggle()
    {
      CharaEpisodeToggleList.Deselect();
      MainEpisodeCardList.Deselect();
      _mainSceneCardListSubject.OnNext(null);
      EventEpisodeCardList.Deselect();
      _eventSceneCardListSubject.OnNext(null);
    }

    /// <summary>
    /// Example: if the episode is acquired and released, the finished popup is raised now and the
    /// info stays stored for a later release popup. If it is released but not acquired, the release
    /// popup is raised at once and the info is cleared.
    /// </summary>
    private void ShowEndMainEpisodeReading(EpisodeInfomation infomation)
    {
      _showEpisodeInfomation = infomation;
      if (_showEpisodeInfomation.IsAcquired)
      {
        _finishedMainEpisodePopupSubject.OnNext(Unit.Default);
        ConsumableCurrencyData.Instance.RefleshCurrencies().Subscribe();
        return;
      }

      if (_showEpisodeInfomation.IsReleased)
      {
        _releaseCharacterEpisodePopupSubject.OnNext(Unit.Default);
      }

      _showEpisodeInfomation = null;
    }
    /// <summary>
    /// Does nothing when no read result is attached. Otherwise it records the kind, the reward and
    /// the newly opened episode, starts a currency refresh and then emits this view model, so
    /// listeners can read RewardObtainViewModel, which is set before the emit.
    /// </summary>
    private void ShowEndCharacterEpisodeReading(ICharacterEpisodeToggleViewModel viewModel)
    {
      if (viewModel.CharacterEpisodeRead == null)
      {
        return;
      }
      _episodeKind = viewModel.EpisodeKind;
      RewardObtainViewModel = new RewardObtainViewModel(viewModel.CharacterEpisodeRead.CharacterEpisodeReward);
      _newOpenCharacterEpisode = viewModel.CharacterEpisodeRead.NewOpenCharacterEpisode;
      ConsumableCurrencyData.Instance.RefleshCurrencies().Subscribe();
      _finishedCharacterEpisodePopupSubject.OnNext(this);
      if (_newOpenCharacterEpisode == null)
      {
        return;
      }

      // An opened episode that is not yet released is dropped, so OpenReleaseEpisodePopup will not
      // announce it.
      if (!_newOpenCharacterEpisode.IsReleased.Value)
      {
        _newOpenCharacterEpisode = null;
      }
    }

    /// <summary>
    /// Checks both pending sources; if a main episode and a character episode both qualify, the
    /// release popup is emitted twice. The character case also requires EpisodeKind.Episode1. Both
    /// fields are cleared afterwards, so a second call emits nothing.
    /// </summary>
    public void OpenReleaseEpisodePopup()
    {
      if (_showEpisodeInfomation != null && _showEpisodeInfomation.IsReleased)
      {
        _releaseCharacterEpisodePopupSubject.OnNext(Unit.Default);
      }
      if(_newOpenCharacterEpisode != null && _newOpenCharacterEpisode.IsReleased.Value && _episodeKind == EpisodeKind.Episode1)
      {
        _releaseCharacterEpisodePopupSubject.OnNext(Unit.Default);
      }
      _showEpisodeInfomation = null;
      _newOpenCharacterEpisode = null;
    }
  }
}
