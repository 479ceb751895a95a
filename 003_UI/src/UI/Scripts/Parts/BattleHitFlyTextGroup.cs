/*
 * Shows floating hit text over a target for one battle hit. The hit type and damage advantage
 * become parameter objects. These pick which child to activate under each of four lazily created
 * nodes, and they set the number text and its scale. The matching animators are then played, and
 * the coroutine waits until all of them report an "Idle" state. Initialize must be called with the
 * UI view before playing, because both positioning in Show and the per-frame follow in Update
 * convert the target's world position through it.
 */
using BattleStage.Scripts.Domain.InWaveAction;
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Events;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UI.Scripts.Page;
using UI.Scripts.Utils;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;
using InWaveHitType = BattleStage.Scripts.Domain.InWaveAction.HitType;

namespace UI.Scripts.Parts
{
	public class BattleHitFlyTextGroup : MonoBehaviour
	{
		[SerializeField]
		private Node MissImage;

		[SerializeField]
		private Node TextImage1;

		[SerializeField]
		private Node TextImage2;

		[SerializeField]
		private Node TextNumber;

		/// <summary>
		/// Both arrays are indexed by (int)AnimationType, so their order must match the enum:
		/// Normal_A, Heal_B, Miss_C.
		/// </summary>
		private static readonly string[] TextImageAnimationNames = 
		{
			"BattleHitFlyText_TextImageA", // Normal_A
			"BattleHitFlyText_TextImageB", // Heal_B
			"BattleHitFlyText_TextImageC", // Miss_C
		};

		private static readonly string[] TextNumberAnimationNames = 
		{
			"BattleHitFlyText_NumberA", // Normal_A
			"BattleHitFlyText_NumberB", // Heal_B
			"BattleHitFlyText_NumberC", // Miss_C
		};

		private Transform _targetTransform;
		private BattleUiView _uiView;

		/// <summary>
		/// Holds a prefab and parent for one display part. The instance is created on the first
		/// Instance access and reused after that.
		/// </summary>
		[Serializable]
		private class Node
		{
			[SerializeField]
			private GameObject Parent;

			[SerializeField]
			private GameObject Prefab;

			private GameObject _instance;

			/// <summary>生成済みのインスタンスを返却。</summary>
			public GameObject Instance { get { return _instance ?? (_instance = CreateInstance()); } }

			/// <summary>インスタンスの生成。</summary>
			private GameObject CreateInstance()
			{
				// SetParent with false keeps the prefab's local position, rotation and scale under
				// the parent, rather than its world placement.
				var prefab = Instantiate(Prefab);
				prefab.transform.SetParent(Parent.transform, false);
				return prefab;
			}
		}

		/// <summary>
		/// The value is used as a child index under TextImage1, so Critical is child 0 and Block
		/// child 1.
		/// </summary>
		public enum HitType {
			Critical,
			Block,
			Miss,
		}

		/// <summary>
		/// Used as the child index under TextNumber: Normal 0, Critical 1, Heal 2.
		/// </summary>
		public enum NumberType {
			Normal,
			Critical,
			Heal,
		}

		/// <summary>
		/// Used as the child index under TextImage2: Weak 0, Regist 1.
		/// </summary>
		public enum EffectType {
			Weak,
			Regist,
		}

		public enum NumberSizeType {
			Large,
			Medium,
			Small,
		}

		public enum AnimationType {
			Normal_A,
			Heal_B,
			Miss_C,
		}

		public class HitParam {
			public HitType HitType { get; private set; }
			public AnimationType AnimationType { get; private set; }

			public HitParam(HitType hitType, AnimationType animationType)
			{
				HitType = hitType;
				AnimationType = animationType;
			}

			public string GetAnimationName()
			{
				return TextImageAnimationNames[(int)AnimationType];
			}
		}

		public class EffectParam {
			public EffectType EffectType { get; private set; }
			public AnimationType AnimationType { get; private set; }

			public EffectParam(EffectType effectType, AnimationType animationType)
			{
				EffectType = effectType;
				AnimationType = animationType;
			}

			public string GetAnimationName()
			{
				return TextImageAnimationNames[(int)AnimationType];
			}
		}

		public class NumberParam {
			public NumberType NumberType { get; private set; }
			public NumberSizeType NumberSizeType { get; private set; }
			public AnimationType AnimationType { get; private set; }
			public int Damage { get; private set; }

			public NumberParam(NumberType numberType,
			                   NumberSizeType numberSizeType,
			                   AnimationType animationType,
			                   int damage)
			{
				NumberType = numberType;
				NumberSizeType = numberSizeType;
				AnimationType = animationType;
				Damage = damage;
			}

			public string GetAnimationName()
			{
				return TextNumberAnimationNames[(int)AnimationType];
			}
		}

		public void Initialize(BattleUiView view)
		{
			_uiView = view;
		}

		/// <summary>
		/// Show runs as a coroutine when the returned observable is subscribed, and the observable
		/// completes once every played animation has returned to Idle.
		/// </summary>
		public IObservable<Unit> PlayAsObservable(InWaveHitType type,
											Transform targetTransform,
											int value,
											DamageAdvantageType advantageType)
		{
			return Observable
				.FromCoroutine(_ => Show(type, targetTransform, value, advantageType));
		}

		private IEnumerator Show(InWaveHitType type, Transform targetTransform, int value, DamageAdvantageType advantageType = DamageAdvantageType.Normal)
		{
			HitParam hitParam = null;
			NumberParam numberParam = null;
			EffectParam effectParam = GetProperEffectParam(advantageType);

			_targetTransform = targetTransform;

			// Hit types not listed leave both params null, so only the advantage effect, if any,
			// is shown. For example, Critical gives hit text child 0 and number child 1 at scale
			// 1.
			switch (type) {
				case InWaveHitType.Normal:
					numberParam = new NumberParam(NumberType.Normal, NumberSizeType.Medium, AnimationType.Normal_A, value);
					break;
				case InWaveHitType.Critical:
					hitParam = new HitParam(HitType.Critical, AnimationType.Normal_A);
					numberParam = new NumberParam(NumberType.Critical, NumberSizeType.Large, AnimationType.Normal_A, value);
					break;
				case InWaveHitType.Block:
					hitParam = new HitParam(HitType.Block, AnimationType.Normal_A);
					numberParam = new NumberParam(NumberType.Normal, NumberSizeType.Small, AnimationType.Normal_A, value);
					break;
				case InWaveHitType.Heal:
				case InWaveHitType.Resurrection:
					numberParam = new NumberParam(NumberType.Heal, NumberSizeType.Medium, AnimationType.Heal_B, value);
					break;
				case InWaveHitType.Miss:
					hitParam = new HitParam(HitType.Miss, AnimationType.Miss_C);
					numberParam = new NumberParam(NumberType.Normal, NumberSizeType.Medium, AnimationType.Miss_C, value);
					break;
			}
			// Yielding the nested enumerator makes this coroutine wait for the inner Show to
			// finish.
			yield return Show(hitParam, effectParam, numberParam);
		}

		private IEnumerator Show(HitParam hitParam, EffectParam effectParam, NumberParam numberParam)
		{
			// Positioned before activation, so the first visible frame is already over the target.
			transform.localPosition = _uiView.ChangeCanvasPoint(_targetTransform.position);

			gameObject.SetActive(true);
			// 表示するオブジェクトを切り替え
			ActivateNodeChild(MissImage, hitParam != null && hitParam.HitType == HitType.Miss ? 0 : -1);
			ActivateNodeChild(TextImage1, hitParam != null ? (int)(hitParam.HitType) : -1);
			ActivateNodeChild(TextImage2, effectParam != null ? (int)(effectParam.EffectType) : -1);

			// A miss shows only the miss image, so the number built in the switch is dropped here.
			if (hitParam != null && hitParam.HitType == HitType.Miss)
			{
				numberParam = null;
			}

			// For example, a Block hit for 120 activates number child 0 (Normal), sets the text to
			// "120" and scales it to 0.5.
			var activatedText = ActivateNodeChild(TextNumber, numberParam != null ? (int)(numberParam.NumberType) : -1);
			if (activatedText != null)
			{
				var text = activatedText.GetComponent<Text>();
				text.text = numberParam.Damage.ToString();
				activatedText.transform.localScale = Vector3.one * GetTextNumberSize(numberParam.NumberSizeType);
			}

			yield return PlayAnimations(hitParam, effectParam, numberParam);
		}

		/// <summary>
		/// Advantage types other than the two listed return null, and Show then hides the effect
		/// text.
		/// </summary>
		private EffectParam GetProperEffectParam(DamageAdvantageType advantageType)
		{
			switch (advantageType)
			{
				case DamageAdvantageType.Advantageous:
					return new EffectParam(EffectType.Weak, AnimationType.Normal_A);
				case DamageAdvantageType.Disadvantagions:
					return new EffectParam(EffectType.Regist, AnimationType.Normal_A);
			}
			return null;
		}

		/// <summary>
		/// 指定されたインデックスの子を有効化し、他の子を残らず無効化する。
		/// </summary>
		/// <param name="parent">オペレーションの対象となる親ノード</param>
		/// <param name="index">指定されたインデックス</param>
		/// <returns>有効化した GameObject</returns>
		private GameObject ActivateNodeChild(Node parent, int index)
		{
			GameObject activatedChild = null;
			var parentTransform = parent.Instance.transform;
			for (var i = 0; i < parentTransform.childCount; ++i)
			{
				var parentChildTransform = parentTransform.GetChild(i);

				// 指定されたインデックスのオブジェクトを有効化
				if (i == index)
				{
					parentChildTransform.gameObject.SetActive(true);
					activatedChild = parentChildTransform.gameObject;
				}
				// 指定されたインデックス以外のオブジェクトを無効化
				else
				{
					parentChildTransform.gameObject.SetActive(false);
				}
			}
			return activatedChild;
		}

		private static float GetTextNumberSize(NumberSizeType sizeType)
		{
			switch(sizeType)
			{
				// Unlisted size values fall through to the Large scale of 1.
				default:
				case NumberSizeType.Large:
					return 1f;
				case NumberSizeType.Medium:
					return 0.7f;
				case NumberSizeType.Small:
					return 0.5f;
			}
		}

		/// <summary>
		/// Each node's instance root is activated and played only when it has something to show,
		/// and only the played animators are waited on. If none are played, All on the empty list
		/// is true, so the wait ends right after the two skipped frames.
		/// </summary>
		private IEnumerator PlayAnimations(HitParam hitParam, EffectParam effectParam, NumberParam numberParam)
		{
			var animatorList = new List<Animator>();

			var missAnimator = MissImage.Instance.GetComponent<Animator>();
			if (hitParam != null && hitParam.HitType == HitType.Miss) {
				missAnimator.gameObject.SetActive(true);
				missAnimator.Play(hitParam.GetAnimationName());
				animatorList.Add(missAnimator);
			} else {
				missAnimator.gameObject.SetActive(false);
			}

			var textAnimator = TextImage1.Instance.GetComponent<Animator>();
			if (hitParam != null && hitParam.HitType != HitType.Miss) {
				textAnimator.gameObject.SetActive(true);
				textAnimator.Play(hitParam.GetAnimationName());
				animatorList.Add(textAnimator);
			} else {
				textAnimator.gameObject.SetActive(false);
			}
	
			var effectAnimator = TextImage2.Instance.GetComponent<Animator>();
			if (effectParam != null) {
				effectAnimator.gameObject.SetActive(true);
				effectAnimator.Play(effectParam.GetAnimationName());
				animatorList.Add(effectAnimator);

				// Weak is sent as Weak and Regist as Resist.
				Event_FlytextVisible.FlytextType flytextType = (effectParam.EffectType == EffectType.Weak ? Event_FlytextVisible.FlytextType.Weak : Event_FlytextVisible.FlytextType.Resist);
				CreateFlytextVisibleEventDispatcher(effectAnimator, effectParam.GetAnimationName(), flytextType);
			} else {
				effectAnimator.gameObject.SetActive(false);
			}
	
			var numberAnimator = TextNumber.Instance.GetComponent<Animator>();
			if (numberParam != null) {
				numberAnimator.gameObject.SetActive(true);
				numberAnimator.Play(numberParam.GetAnimationName());
				animatorList.Add(numberAnimator);
			} else {
				numberAnimator.gameObject.SetActive(false);
			}
			
			// Skipping two frames before polling gives the Play calls time to take effect, so an
			// animator still reporting its earlier Idle state is not taken as finished.
			yield return null;
			yield return null;
			yield return new WaitUntil(() => animatorList
			                          .All(x => x.GetCurrentAnimatorStateInfo(0).IsName("Idle")));
		}

		private void ResetAnimator(Animator animator) {
			var current = animator.GetCurrentAnimatorStateInfo(0);
			animator.Play(current.fullPathHash, 0, 0.0f);
			animator.gameObject.SetActive(false);
		}

		/// <summary>
		/// The subscription is bound to this component's lifetime. If the state never passes the
		/// threshold, it stays pending until the component is destroyed. A new one is added on each
		/// play that has an effect.
		/// </summary>
		private void CreateFlytextVisibleEventDispatcher(Animator animator, string animationName, Event_FlytextVisible.FlytextType type){
			var animationLayer = 0;
			animator
				.OnAnimatorMoveAsObservable()
				.Where(_ => animator.GetCurrentAnimatorStateInfo(animationLayer).IsName(animationName))
				.Where(_ => {
					var currentStateInfo = animator.GetCurrentAnimatorStateInfo(animationLayer);
					// Sends the event once, the first animator-move frame where normalizedTime
					// is over 0.8 while the named state plays.
					return currentStateInfo.normalizedTime > 0.8f;
				})
				.FirstOrDefault()
				.Subscribe(_ => EventCenter.Fire(new Event_FlytextVisible(type)))
				.AddTo(this);
		}

		/// <summary>
		/// Hidden at start so Update, which reads _targetTransform and _uiView, does not run before
		/// Show has set the target and activated the object.
		/// </summary>
		private void Awake()
		{
			gameObject.SetActive(false);
		}

		private void Update()
		{
			// Re-projects the target every frame, so the text follows a moving target for as long
			// as the object stays active.
			transform.localPosition = _uiView.ChangeCanvasPoint(_targetTransform.position);
		}
	}
}
