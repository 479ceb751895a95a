/*
 * Turns battle timeline events into animation requests for the BattleTimeline view. Initialize
 * must run first: it stores the UI root and creates the subject, and CreateBattleTimelineBaseUI
 * needs both to instantiate the prefab and bind the view. ApplyEvents then splits each batch into
 * images to add and identifiers to remove, and sends one AnimationData through the subject to the
 * bound view.
 */
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain.Models.Timeline;
using System.Collections.Generic;
using System.Linq;
using UI.Scripts.Page;
using UI.Scripts.Parts;
using static UI.Scripts.Parts.BattleTimeline;
using UniRx;
using UniRx.Triggers;
using UnityEngine;

/// <summary>
/// バトルタイムラインUI ViewModel
/// </summary>
public class BattleTimelineViewModel : MonoBehaviour
{
    /// <summary>
    /// ゲームオブジェクト
    /// </summary>
    [SerializeField, Header("TimeLinePrefab")]
    private GameObject BattleTimelinePrefab;

    /// <summary>
    /// View
    /// </summary>
    private BattleTimeline _battleTimeline;

    /// <summary>
    /// ウェーブの行動が終了しているか
    /// </summary>
    [HideInInspector]
    public bool IsInWaveActionDone = false;

    /// <summary>
    /// バトルUIルートへの参照
    /// </summary>
    private BattleUiView _battleUIRoot = null;

    /// <summary>
    /// タイム UIの更新
    /// </summary>
    private Subject<BattleTimeline.AnimationData> _updateTimelineAsObservable = null;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public BattleTimelineViewModel() { }

    /// <summary>
    /// タイムライン ゲームオブジェクトを生成する
    /// </summary>
    public void CreateBattleTimelineBaseUI()
    {
        var battleTimelineUI = _battleUIRoot.GetBattleTimelinePartsNode();
        var battleTimelineObject = Instantiate(BattleTimelinePrefab, battleTimelineUI.transform) as GameObject;
        _battleTimeline = battleTimelineObject.GetComponent<BattleTimeline>();
        // The view listens to the subject that exists now; a later Initialize replaces it with a
        // new subject that this view is not bound to.
        _battleTimeline.Bind(_updateTimelineAsObservable);
    }

    /// <summary>
    /// アニメーション再生中か
    /// </summary>
    public bool IsPlayAnimation => _battleTimeline != null && _battleTimeline.IsPlayAnimation;

    /// <summary>
    /// 初期化
    /// </summary>
    public void Initialize(BattleUiView battleUIRoot)
    {
        _battleUIRoot = battleUIRoot;
        IsInWaveActionDone = false;

        _updateTimelineAsObservable = new Subject<BattleTimeline.AnimationData>();
        this.UpdateAsObservable()
            .Where(_ => IsInWaveActionDone)
            .Subscribe(_ => { }).AddTo(this);
    }

    /// <summary>
    /// タイムラインイベントを反映する
    /// </summary>
    /// <param name="insertList"></param>
    public void ApplyEvents(List<BattleTimelineData> insertList)
    {
        // Kept as a lazy query, so ToBeShown is evaluated again by the ToArray below and by Any.
        var addiveEvents = insertList.Where(x => x.EventType.ToBeShown());
        var imageDatas = addiveEvents
            .Select(x =>
            {
                // 画像を生成する
                return new TimelineImageData(x.Identifier, x.ImageType, x.Unit.ResourceID);
            }).ToArray();

        // 挿入アニメーションを行うか
        var animationType = addiveEvents.Any(x => x.EventType == TimelineEventType.NextAction) ?
            AnimationType.Proceed : AnimationType.Update;
        // Proceed is chosen when any shown event is NextAction. Otherwise a batch of more than six
        // images, for example seven plain updates, is logged as an error but is still sent.
        if (animationType == AnimationType.Update && imageDatas.Length > 6)
        {
            UnityEngine.Debug.LogErrorFormat("不適切なタイムラインデータ: count={0}", imageDatas.Count());
        }

        // 削除すべきIdentifierの一覧
        var removalIdentifiers = insertList.Where(x => x.EventType.ToBeHidden()).Select(x => x.Identifier).ToArray();
        var animationData = new BattleTimeline.AnimationData(
            animationType,
            imageDatas,
            removalIdentifiers);

        // Delivered synchronously to the bound view's subscription, if any.
        _updateTimelineAsObservable.OnNext(animationData);
    }
}
