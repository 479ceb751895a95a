/*
 * Animates a battle turn-order strip of icons. Updates arrive through Bind into a queue, and an
 * Update stream set up in Start runs them one at a time as coroutines. Each run compares the
 * current nodes with the new IDs, hides removed or moved icons, rebuilds _timelineNodes, and shows
 * moved or new icons at their slots. A Proceed update then consumes the front icon and slides the
 * rest forward one slot. Slot positions come from TimelineImageMoveDestinations, and separate
 * router events slide the whole strip in or out.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using DG.Tweening;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;
using Vexe.Runtime.Extensions;
using BattleStage.Scripts.Utils;
using Debug = UnityEngine.Debug;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;
using Unit = UniRx.Unit;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Utils;


namespace UI.Scripts.Parts
{
	public class BattleTimeline : MonoBehaviour
	{

		/// <summary>
		/// Only this many leading IDs of an update are compared against the current nodes in
		/// FindChanges.
		/// </summary>
		private const int   STAY_ITEM_COUNTS        = 6;
		private const string APPEARANCE_ANIMATION_STATE = "BattleTimeline";

		[SerializeField]
		private float             TweenTime;        // 各タイムラインの移動時間
		[SerializeField]
		private GameObject        TimelineImageParent;    // タイムラインの位置情報
		[SerializeField]
		private GameObject[]      TimelineImageMoveDestinations;    // タイムラインの位置情報
		[SerializeField]
		private BattleTimelineImage PlayerImagePrefab;
		[SerializeField]
		private BattleTimelineImage EnemyImagePrefab;
		[SerializeField]
		private BattleTimelineImage OracleAssistImagePrefab;

		private List<BattleTimelineImage>       _timelineNodes;
		/// <summary>
		/// Set just before a queued update starts and cleared when it completes, so the Update
		/// stream never starts a second run while one is playing.
		/// </summary>
		private bool                            _isPlayAnimation;
		/// <summary>
		/// Pending updates, filled by Bind and drained one per run by the stream in Start.
		/// </summary>
		private Queue<AnimationData>            _animationCoroutineQueue;

		public class TimelineImageData
		{
			/// <summary>
			/// Static, so it is shared by every instance. A resource ID is reported at most once
			/// for as long as the process runs.
			/// </summary>
			private static Dictionary<string, bool> _failedIds = new Dictionary<string, bool>(); 	// ロード失敗したID一覧(リトライはしない)

			public TimelineImageData(int id, ImageType type, string resourceId)
			{
				Id				= id;
				Type			= type;
				// Icon is assigned only when the load emits, so it may still be null right after
				// construction. A failed load leaves it null.
				LoadTimelineIconSprite(resourceId, type)
					.Subscribe(x=>
					{
						Icon = x;
					}, (e) =>
					{
						LogOnlyFirstFailuer(resourceId);
					});
			}

			public int		Id { get; private set; }
			public ImageType Type { get; private set; }
			public Sprite	Icon { get; private set; }
			
			
			private static IObservable<Sprite> LoadTimelineIconSprite(string resourceId, ImageType type)
			{
				// Empty IDs and oracle-assist entries get a null sprite instead of a load.
				if (string.IsNullOrEmpty(resourceId) || ImageType.OracleAssist == type)
				{
					return Observable.Return<Sprite>(null);
				}
				else
				{
					// The first character picks the loader: an ID starting with 'c' or 'C' uses
					// the character icon loader, and any other ID uses the enemy loader.
					switch (resourceId[0])
					{
						case 'c':
						case 'C':
							return BattleResourceImageUnitLoader.LoadCharacterIcon(resourceId);
						default:
							// バリューならエネミーと呼んでもいいかどうか怪しいが、IDの命名規則上、
							// バリューの先頭文字はキャラクターのキーのようにCharではないためそのままにしておく.
							return BattleResourceImageEnemyLoader.Load(resourceId);
					}
				}

			}

			private static void LogOnlyFirstFailuer(string resourceId)
			{
				// Repeated failures for the same ID return here, so the error is shown once.
				if (_failedIds.ContainsKey(resourceId))
				{
					return;
				}			
				ResourceError.Show(null, "タイムラインアイコンロード失敗:" + resourceId);
				_failedIds.Add(resourceId, true);
			}			
			
		}

		public class AnimationData
		{
			private int[] RemoveNodeIDs;

			public AnimationData(AnimationType type, TimelineImageData[] insertNodeInfos, int[] removeNodeIds)
			{
				Type            = type;
				// ToArray gives the queued data its own array, so later edits to the caller's
				// array do not change it.
				InsertNodeInfos = insertNodeInfos.ToArray();
				RemoveNodeIDs   = removeNodeIds;
			}

			public AnimationType			Type { get; private set; }
			public TimelineImageData[]      InsertNodeInfos { get; private set; }

			public IEnumerable<int> Result
			{
				// The new order of IDs. GetAfterIndex uses a node's position in this sequence as
				// its target slot.
				get { return InsertNodeInfos.Select(x => x.Id); }
			}

			[Conditional("UNITY_EDITOR"), Conditional("DEVELOPMENT_BUILD")]
			public void LogDump(String message = null)
			{
			}
		}
		
		internal enum Change
		{
			Remove,
			BeforeUpdate,
			AfterApdate,
		}

		#region Public Method / Enum

		/// <summary>
		/// True while any update is waiting in the queue or currently playing.
		/// </summary>
		public bool		IsPlayAnimation { get { return _animationCoroutineQueue.Count > 0 || _isPlayAnimation; } }

		public enum AnimationType
		{
			Proceed,
			Update,
		}

		public enum ImageType
		{
			Player,
			Enemy,
			Rival,
			OracleAssist
		}

		public void Bind(IObservable<AnimationData> onUpdateTimelineAsObservable)
		{
			// Null entries are dropped, and the subscription is disposed together with this
			// component.
			onUpdateTimelineAsObservable
				.Where(x=> !ReferenceEquals(x, null))
				.Subscribe(data =>
				{
					_animationCoroutineQueue.Enqueue(data);
				}).AddTo(this);
		}

		#endregion
		/// <summary>
		/// 演出のコルーチンを生成
		/// </summary>
		private IEnumerator CreateUpdateAnimationObservable(AnimationData data)
		{
			yield return PlayUpdateAnimation(data);
		}

		private IEnumerator PlayUpdateAnimation(AnimationData data)
		{
			// The hide tasks must finish before _timelineNodes is replaced, because they locate
			// nodes in the old list. The show tasks then rely on the new list so CreateOrFindImage
			// reuses existing icons.
			var proceed = data.Type == AnimationType.Proceed;
			var changes = FindChanges(data);

			// 1stタスク 即実行.
			var update1stTasks = CreateHideTasks(changes);
			yield return update1stTasks.WaitAll();

			// Existing icons are reused by ID. IDs without an icon get a new one spawned at the
			// last slot.
			_timelineNodes = data.InsertNodeInfos.Select(CreateOrFindImage).ToList();

			// 2ndタスク 即実行.
			var update2ndTasks = CreateShowTasks(data, changes);
			yield return update2ndTasks.WaitAll();

			// An Update stops here. A Proceed continues: the front node plays its attack animation
			// and is destroyed and removed from the list, then the remaining nodes slide forward.
			if (proceed == false)
			{
				yield break;
			}

			// Proceedの関数は前詰めながら移動するのみ.
			yield return PlayRemoveNodeAnimation(_timelineNodes[0], true);
	
			// 3rdタスク 即実行.
			var update3rdTasks = CreateFlowDownTasks();
			yield return update3rdTasks.WaitAll();
		}

		/// <summary>
		/// Example: old [A,B,C] and new [B,C,D] give A Remove, B and C BeforeUpdate, then B, C and
		/// D AfterApdate. A moved icon therefore appears twice, first zoomed out at its old slot
		/// and then zoomed in at its new one.
		/// </summary>
		private List<Tuple<int, Change>> FindChanges(AnimationData data)
		{
			var newIDs = data.InsertNodeInfos.Take(STAY_ITEM_COUNTS).Select(x => x.Id).ToList();
			var oldIDs = _timelineNodes.Select(x => x.GetId()).ToList();

			// 変化が有るものをリストにする. (addして良いのはランダムアクセス可能なリストだけなので、一度コピーしています。)
			var changes = new List<Tuple<int, BattleTimeline.Change>>();

			// 古い数だけ回る
			oldIDs.Foreach((x, i) =>
			{
				// 削除の場合.
				var newIndex = newIDs.IndexOf(x);
				// An ID that is not among the first six new IDs is removed, even if it appears
				// later in the update.
				if (newIndex == -1)
				{
					changes.Add(new Tuple<int, Change>(x, Change.Remove));
					return;
				}

				// 位置が変わらないものは対象外.
				if (i == newIndex)
				{
					return;
				}

				// 移動.
				changes.Add(new Tuple<int, Change>(x, Change.BeforeUpdate));
			});


			newIDs.Foreach((x, i) =>
			{
				var oldIndex = oldIDs.IndexOf(x);
				if (oldIndex == i)
				{
					// 位置が変わらないものは対象外.
					return;
				}

				changes.Add(new Tuple<int, Change>(x, Change.AfterApdate));
			});

			return changes;
		}

		private List<IEnumerator> CreateHideTasks(List<Tuple<int, Change>> changes)
		{
			var coroutines = new List<IEnumerator>();
			// BeforeUpdate nodes zoom out at the slot nearest their current position. Remove nodes
			// play the dead animation and are destroyed.
			changes.Where(x => x.Item2 != Change.AfterApdate).Foreach(x =>
			{
				var node  = _timelineNodes.First(y=>y.GetId() == x.Item1);
				var index = GetBeforeIndex(node);
				if (x.Item2 == Change.BeforeUpdate)
				{
					// 一時的に非表示.
					coroutines.Add(PlayZoomOutTween(node, index));
				}
				else
				{
					// 削除.
					coroutines.Add(PlayRemoveNodeAnimation(node, false));
				}
			});
				
			return coroutines;
		}

		private List<IEnumerator> CreateShowTasks(AnimationData data, List<Tuple<int, Change>> changes)
		{
			var coroutines = new List<IEnumerator>();

			changes.Where(x => x.Item2 == Change.AfterApdate).Foreach(x =>
			{
				var imageData = data.InsertNodeInfos.First(y=>y.Id == x.Item1);
				var node      = CreateOrFindImage(imageData);
				// The target slot is the node's position in the new order. An ID missing from that
				// order falls back to the spawn slot.
				var index     = GetAfterIndex(node, data.Result);

				// 表示.
				coroutines.Add(PlayZoomInTween(node, index));
			});

			return coroutines;
		}

		/// <summary>
		/// Runs after the front node has been removed, so the node now at list position i moves
		/// from slot i+1 to slot i. For example, the former second node goes from slot 1 to slot 0.
		/// </summary>
		private List<IEnumerator> CreateFlowDownTasks()
		{
			var coroutines = new List<IEnumerator>();
			// ロックされているノード情報も更新する必要が有る.
			_timelineNodes.Where(x=>x != null).Foreach((node, i) =>
			{
				// Proceedの関数は前詰めながら移動するのみ.
				coroutines.Add(PlaySlideTween(node, i + 1, i));
			});

			return coroutines;
		}

		private IEnumerator PlayZoomInTween(BattleTimelineImage timelineNode, int index)
		{
			var targetTransform = GetTransformFromIndex(index);
			// Slot 0 is passed to the icon as the next one to act.
			var isNext          = IsNext(index);
			var tween = timelineNode.PlayZoomInAnimation(targetTransform.position, isNext);
			yield return PlayTween(timelineNode, tween, index);
		}

		private IEnumerator PlayZoomOutTween(BattleTimelineImage timelineNode, int index)
		{
			var targetTransform = GetTransformFromIndex(index);
			var isNext          = IsNext(index);
			var tween = timelineNode.PlayZoomOutAnimation(targetTransform.position, isNext);
			yield return PlayTween(timelineNode, tween, index);
		}

		private IEnumerator PlaySlideTween(BattleTimelineImage timelineNode, int beforeIndex, int afterIndex)
		{
			// When the slot does not change, an empty sequence still goes through PlayTween so the
			// draw order gets updated.
			if (beforeIndex == afterIndex)
			{
				yield return PlayTween(timelineNode, DOTween.Sequence(), afterIndex);
				yield break;
			}

			var paths     = GetTargetPositions(beforeIndex, afterIndex);
			var isNext    = IsNext(afterIndex);

			var tween = timelineNode.PlaySlideMoveAnimation(paths, isNext, TweenTime);
			yield return PlayTween(timelineNode, tween, afterIndex);
		}

		/// <summary>
		/// Sibling index is the last slot index minus the target slot. With 7 slots, slot 0 gets
		/// sibling 6 and is drawn last, in front. Slot 6 gets sibling 0.
		/// </summary>
		private IEnumerator PlayTween(BattleTimelineImage timelineNode, Tween moveTween, int afterIndex)
		{
			// 描画順を変更する.(上に書かれているほど前面に書かれる)
			timelineNode.transform.SetSiblingIndex(Mathf.Clamp(GetCreateNodeIndex() - afterIndex, 0, GetCreateNodeIndex()));

			yield return moveTween.PlayAndWait();
		}

		private IEnumerator PlayRemoveNodeAnimation(BattleTimelineImage timelineNode, bool isAttack)
		{
			yield return isAttack ? timelineNode.PlayAttackAnimation() : timelineNode.PlayDeadAnimation();
			// Destroy takes effect at the end of the frame. Removing the node from the list right
			// away keeps later lookups from finding it.
			Object.Destroy(timelineNode.gameObject);
			_timelineNodes.Remove(timelineNode);
		}

		/// <summary>
		/// タイムラインをすべて縮加する演出
		/// </summary>
		private IEnumerator PlayZoomOutAllAnimation()
		{
			yield return _timelineNodes
				.Where(x => x != null)
				.Select(node => PlayZoomOutTween(node, GetBeforeIndex(node)))
				.WaitAll();
		}

		/// <summary>
		/// タイムラインをすべて拡大する演出 
		/// </summary>
		private IEnumerator PlayZoomInAllAnimation()
		{
			_timelineNodes.Where(x => x != null).Foreach(node =>
			{
				node.ZoomOutImmediately();				
			});
			// The parent is re-enabled only after every node has been shrunk, so no icon shows at
			// full size before its zoom-in.
			TimelineImageParent.SetActive(true);    
			yield return new WaitForFixedUpdate();	//一フレーム待たないと拡大打つのタイミングが同期しない 

			yield return _timelineNodes
				.Where(x => x != null)
				.Select(node => PlayZoomInTween(node, GetBeforeIndex(node)))
				.WaitAll();
		}

		/// <summary>
		/// 移動先のパス生成
		/// </summary>
		private Vector3[] GetTargetPositions(int beforeIndex, int afterIndex)
		{
			// The path includes the start slot. For example, before 3 and after 1 give diff -2,
			// then indices 3, 2, 1, which map to the positions of those slots.
			var diff = afterIndex - beforeIndex;
			return Enumerable.Repeat(beforeIndex, Mathf.Abs(diff) + 1)
				.Select((x, i) => x + (0 < diff ? i : -i))
				.Select(x => GetTransformFromIndex(x).position)
				.ToArray();
		}

		/// <summary>
		/// 既存のアイコンを取得するか、新しく生成する
		/// </summary>
		private BattleTimelineImage CreateOrFindImage(TimelineImageData imageData)
		{
			// 既存のアイコンを取得.
			var existImage = _timelineNodes.FirstOrDefault(x => x.GetId() == imageData.Id);
			if (existImage != null)
			{
				return existImage;
			}

			// アイコンのプレハブを種類で取得.
			BattleTimelineImage prefab = null;
			// Enemy and Rival share the enemy prefab.
			switch (imageData.Type)
			{
				case ImageType.Player:
					prefab = PlayerImagePrefab;
					break;
				case ImageType.Enemy:
				case ImageType.Rival:
					prefab = EnemyImagePrefab;
					break;

				case ImageType.OracleAssist:
					prefab = OracleAssistImagePrefab;
					break;
			}

			// New icons take the last slot's position and scale before tweening in.
			var tr = GetTransformFromIndex(GetCreateNodeIndex());

			// 新しく作成.
			var result = Instantiate(prefab, TimelineImageParent.transform, false);
			result.transform.position   = tr.position;
			result.transform.localScale = tr.localScale;
			result.SetImageData(imageData);
			return result;
		}

		/// <summary>
		/// 新しく生成されるノードの場所
		/// </summary>
		private int GetCreateNodeIndex()
		{
			// The last destination is where new icons spawn and where unmatched IDs are sent.
			return TimelineImageMoveDestinations.Length - 1;
		}

		/// <summary>
		/// 元々の場所
		/// </summary>
		private int GetBeforeIndex(BattleTimelineImage timelineNode)
		{
			var currentPos = timelineNode.transform.position;
			// Returns the slot nearest the node by squared distance. Because the comparison is
			// strict, a tie goes to the later index.
			return Enumerable.Range(0, TimelineImageMoveDestinations.Length).Aggregate((acc, next) =>
			{
				var currDistance = (GetTransformFromIndex(acc).position - currentPos).sqrMagnitude;
				var nextDistance = (GetTransformFromIndex(next).position - currentPos).sqrMagnitude;
				return currDistance < nextDistance ? acc : next;
			});
		}
		/// <summary>
		/// 移動先
		/// </summary>
		private int GetAfterIndex(BattleTimelineImage timelineNode, IEnumerable<int> afterResult)
		{
			var index = afterResult.IndexOf(x => x == timelineNode.GetId());
			return index < 0 ? GetCreateNodeIndex() : index;
		}

		private Transform GetTransformFromIndex(int index)
		{
			// Out-of-range indices snap to the first or last slot. For example, i+1 for the last
			// node in CreateFlowDownTasks resolves to the spawn slot.
			index = Mathf.Clamp(index, 0, TimelineImageMoveDestinations.Length - 1);
			return TimelineImageMoveDestinations[index].transform;
		}

		private bool IsNext(int index)
		{
			return index == 0;
		}

		void Awake()
		{
			_timelineNodes           = new List<BattleTimelineImage>();
			_animationCoroutineQueue = new Queue<AnimationData>();
		}

		void Start()
		{
			// Checked every frame. The flag is raised before the coroutine starts, and the entry
			// is dequeued inside the factory when the coroutine begins. With the flag false,
			// FromCoroutine emits only on completion, which clears the flag again.
			this.UpdateAsObservable()
				.Where(_ => !_isPlayAnimation && _animationCoroutineQueue.Count > 0)
				.Do(_ => _isPlayAnimation = true)
				.SelectMany(_ =>
				{
					return Observable.FromCoroutine(() =>
					{ 
						var data = _animationCoroutineQueue.Dequeue();
						return CreateUpdateAnimationObservable(data);
					}, false);
				})
				.Do(_ => _isPlayAnimation = false)
				.Subscribe().AddTo(this);

			// The strip stays hidden until the router's appearance event re-enables it.
			gameObject.SetActive(false);
			AnimationRouter.GetInstance().AppearanceTimelineAsObservable
				.Subscribe(_=>
				{
					gameObject.SetActive(true);
					//ロックしているものもすべて拡大演出前に縮小しておく
					_timelineNodes.Where(x => x != null).Foreach(node =>
					{
						node.ZoomOutImmediately();
					});
					// The parent is disabled first, so the icons appear only after the slide-in
					// finishes.
					StartCoroutine(PlayWaveInAnimation());
				}).AddTo(this);

			AnimationRouter.GetInstance().HideTimelineAsObservable
				.Subscribe(_=>
				{ 
					StartCoroutine(PlayWaveOutAnimation());
				}).AddTo(this);
		}

		private IEnumerator PlayWaveInAnimation()
		{
			TimelineImageParent.SetActive(false);			//スライドイン演出後に拡大演出される
			yield return PlaySlideInOutAnimation(true);		//スライドイン
			yield return PlayZoomInAllAnimation();
		}

		private IEnumerator PlayWaveOutAnimation()
		{
			// The reverse of the wave-in: icons shrink first, then the strip slides out.
			yield return PlayZoomOutAllAnimation();
			yield return PlaySlideInOutAnimation(false);	//スライドアウト
		}

		private IEnumerator PlaySlideInOutAnimation(bool firstTime)
		{
			var animator = GetComponent<Animator>();

			//あらかじめParameterがないとActivate時にPlayできないので
			animator.SetFloat("multiplier", firstTime ? 1.0f : -1.0f);
			if (animator.gameObject.activeSelf == false)
			{	
				animator.gameObject.SetActive(true);
			}

			yield return null;	//WaitForEndOfFrame等で一度待たないとAnimatorで再生できない
			// The out animation starts at normalized time 1 with multiplier -1, so it plays the
			// same state backwards from its end.
			animator.Play(APPEARANCE_ANIMATION_STATE, -1, firstTime ? 0 : 1);
			yield return new WaitForSeconds(0.5f); //インアウトそれぞれ0.5
		}

	}
}
