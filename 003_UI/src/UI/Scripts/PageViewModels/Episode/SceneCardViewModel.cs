/*
 * Wraps one episode's information for a scene card. Read-only properties pass its values through,
 * and click handlers either signal which popup to show or start the scenario in the shared ADV
 * controller. Each read click keeps one subscription to the controller's episode-end stream in
 * _endEpisodeDisposable. For main and tutorial reads, either the next click or the first end
 * notification disposes it; for event reads, EndEpisode does.
 */
using System;
using Adventure.Scripts;
using Program.Scripts.Domains.Episode;
using UI.Scripts.Interfaces.Episode;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageViewModels.Episode
{
  public class SceneCardViewModel : ISceneCardViewModel
  {
    public SceneCardViewModel(EpisodeInfomation infomation)
    {
      _episodeInfomation = infomation;
    }
    public bool IsReleased => _episodeInfomation.IsReleased;
    public EpisodeType EpisodeType => _episodeInfomation.EpisodeType;
    public bool IsAlreadyRead => _episodeInfomation.IsAlreadyRead;
    public bool IsAcquired => _episodeInfomation.IsAcquired;
    public int MainChapterCount => _episodeInfomation.ChapterNumber;
    public string ParagraphNumberText => _episodeInfomation.ParagraphNumberText;
    public int StoryCount => _episodeInfomation.StoryNumber;
    public string EpisodeText => _episodeInfomation.EpisodeText;
    public string SectionTitle => _episodeInfomation.SectionTitle;
    /// <summary>
    /// Side scene images reuse the chapter number and story number as resource IDs.
    /// </summary>
    public int SideSceneImageResourceID1 => _episodeInfomation.ChapterNumber;
    public int SideSceneImageResourceID2 => _episodeInfomation.StoryNumber;
    public string RewardText => _episodeInfomation.RewardText;
    public int RewardCount => _episodeInfomation.RewardCount;
    public int CurrencyIconID => _episodeInfomation.CurrencyIconID;
    public string EventNameText => _episodeInfomation.EventNameText;

    public IObservable<Unit> ShowMainPopupObservable => _showMainPopupSubject;
    public IObservable<Unit> ShowSidePopupObservable => _showSidePopupSubject;
    public IObservable<Unit> ShowEventPopupObservable => _showEventPopupSubject;
    public IObservable<EpisodeInfomation> ShowReadingEpisodePopupObservable => _showReadingEpisodeSubject;

    private readonly Subject<Unit> _showMainPopupSubject = new Subject<Unit>();
    private readonly Subject<Unit> _showSidePopupSubject = new Subject<Unit>();
    private readonly Subject<Unit> _showEventPopupSubject = new Subject<Unit>();
    private readonly EpisodeInfomation _episodeInfomation;
    private readonly Subject<EpisodeInfomation> _showReadingEpisodeSubject
      = new Subject<EpisodeInfomation>();

    /// <summary>
    /// Null until the first read click, and replaced by each later read click.
    /// </summary>
    private IDisposable _endEpisodeDisposable;

    /// <summary>
    /// Drops any pending end-of-episode subscription before routing. Tutorial and main both raise
    /// the main popup, side and event raise their own popups, and any other type raises none.
    /// </summary>
    public void OnClickEventButton()
    {
        _endEpisodeDisposable?.Dispose();

        switch (EpisodeType)
      {
        case EpisodeType.Tutorial:
          _showMainPopupSubject.OnNext(Unit.Default);
          break;
        case EpisodeType.Main:
          _showMainPopupSubject.OnNext(Unit.Default);
          break;
        case EpisodeType.Side:
          _showSidePopupSubject.OnNext(Unit.Default);
          break;
        case EpisodeType.Event:
          _showEventPopupSubject.OnNext(Unit.Default);
          break;
        default:
          break;
      }

    }

    public void OnClickMainStoryRead()
    {
        // ADVの処理
        var adv = SingletonMonoBehaviour<AdvController>.Instance;

        // 既存の購読を破棄
        _endEpisodeDisposable?.Dispose();

        // 今回のシナリオ終了通知で破棄
        _endEpisodeDisposable = SingletonMonoBehaviour<AdvController>.Instance.EndEpisodeObservable.Subscribe(
            unit =>
        {
            // Disposing inside the callback means the subscription handles only the first end
            // notification after this read starts.
            _endEpisodeDisposable.Dispose();

        });

        // Example: StoryNumber 3 starts the tutorial scenario with the key "3". If a scenario
        // fails to start, the error message is logged with the [ADV] tag instead of being thrown.
        if (EpisodeType == EpisodeType.Tutorial)
        {
            // Tutorial scenarios are keyed by the story number as a string, while main scenarios
            // use ResourceID plus story number.
            // A replay returns to this list, so the BGM resumes.
            adv.StartPlayTutorialScenario(_episodeInfomation.StoryNumber.ToString(), true)
                .Subscribe(
                    unit =>
                    {
                        Debug.unityLogger.Log("起動完了");
                    },
                    ex =>
                    {
                        Debug.unityLogger.LogError("[ADV]", ex.Message);
                    });

        }
        else
        {
            adv.StartPlayMainScenario(_episodeInfomation.ResourceID, _episodeInfomation.StoryNumber, true)
                .Subscribe(
                    unit =>
                    {
                        Debug.unityLogger.Log("起動完了");
                    },
                   ex =>
                    {
                        Debug.unityLogger.LogError("[ADV]", ex.Message);
                    });
        }
       
    }

    public void OnClickSideStoryRead()
    {
  
    }

    /// <summary>
    /// Event scenarios are identified by ResourceID and ChapterNumber, not by the story number, and
    /// the start request is subscribed before the end listener is attached.
    /// </summary>
    public void OnClickEventStoryRead()
    {
        // ADVの処理
        var adv = SingletonMonoBehaviour<AdvController>.Instance;

        // シナリオを開始する
        SingletonMonoBehaviour<AdvController>.Instance
            .StartPlayEventScenario(_episodeInfomation.ResourceID, _episodeInfomation.ChapterNumber)
            .Subscribe(
                unit =>
                {
                    Debug.unityLogger.Log("起動完了");
                },
                ex =>
                {
                    Debug.unityLogger.LogError("[ADV]", ex.Message);
                });
         // シナリオ終了確認
        _endEpisodeDisposable = SingletonMonoBehaviour<AdvController>.Instance.EndEpisodeObservable.Subscribe(
            unit =>
            {
                EndEpisode();
            });
    }

    /// <summary>
    /// Runs on the first end notification of an event read and disposes that subscription, so later
    /// notifications are ignored.
    /// </summary>
    private void EndEpisode()
    {
        
        _endEpisodeDisposable.Dispose();

        if (IsAlreadyRead)
        {
            return;
        }
    }
  }
}
