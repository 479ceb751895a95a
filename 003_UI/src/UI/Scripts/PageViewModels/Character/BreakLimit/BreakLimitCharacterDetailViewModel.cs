/*
 * Drives the break-limit detail screen from the streams and queries of
 * CharacterBreakLimitStateStore. Its observable properties turn the selected base character, the
 * selected material character and the required items into display values: the break count, the max
 * level after the break, the required gold, the material lists and whether the button is enabled.
 * The Click methods push new values into the store, such as a cleared selection or the next stage.
 * ClickBreakLimit checks materials, then gold, then equipment, and stops at the first failure with
 * a popup. Only after the equipment check, or its confirmation, does it go on to either a
 * lock/grade/party confirmation screen or the store's DoBreakLimit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Character.BreakLimit;
using Program.Scripts.Domains.Character.Status;
using Program.Scripts.Domains.Item;
using Program.Scripts.Domains.MyData;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Interfaces.Character.BreakLimit;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.PageTransitions.Quest;
using UI.Scripts.PageTransitions.Unit;
using UI.Scripts.Parts;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Route;
using UI.Scripts.Sound;
using UI.Scripts.Settings.Sound;
using UI.Scripts.UIEnum;
using UniRx;
using Unit = UI.Scripts.PageTransitions.Unit;
using UI.Scripts.Interfaces.Common;
using UnityEngine;
using Program.Scripts.Domains.World.Chapter;

namespace UI.Scripts.PageViewModels.Character.BreakLimit
{
	using Item = Program.Scripts.Domains.Item.Item;
		/// <summary>
		/// 限界突破画面
		/// </summary>
		public class BreakLimitCharacterDetailViewModel : IBreakLimitCharacterDetailViewModel
		{
				#region constants

				/// <summary>
				/// Common popup IDs used with PopupController to open these popups and read which
				/// button was chosen.
				/// </summary>
				private const int EQUIPMENT_LOST_POPUP = 52;

				private const int NOT_ENOUGH_MATERIAL_POPUP = 60;

				private const int NOT_ENOUGH_GOLD_POPUP = 53;

				private const string EQUIPMENT_LOST_POPUP_BODY =
						"素材のキャラに装備品が装着されています。\n限界突破の素材にすると\n<color=yellow>素材のキャラが装着している装備品は失われます。</color>\n本当によろしいでしょうか？";

				/// <summary>
				/// Rich-text wrapper that shows the gold amount in red when the player cannot
				/// afford it.
				/// </summary>
				private const string NEED_GOLD_FORMAT = "<Color=red>{0}</color>";

				private const string GOLD_NOT_ENOUGH_BODY = "限界突破に必要なゴールドが不足しています。\nゴールドを購入しますか？";

				#endregion

				#region private members

				#region inject

				/// <summary>
				/// Shared state for the whole break-limit flow. Every stream here reads from it and
				/// every click writes to it.
				/// </summary>
				private readonly CharacterBreakLimitStateStore _stateStore;

				#endregion

				#endregion

				#region コンストラクタ
				public BreakLimitCharacterDetailViewModel(
						CharacterBreakLimitStateStore stateStore)
				{
						_stateStore = stateStore;
				}
				#endregion

				#region IBreakLimitCharacterDetailViewModel

				/// <summary>
				/// 限界突破対象キャラの情報
				/// </summary>
				public IObservable<IBreakLimitCharacterPropertyViewModel> BaseCharaPropertyViewModel
				{
						get
						{
								// Null bases are filtered out, so clearing the base does not emit
								// a property view model.
								return _stateStore.BaseSelectCharacter
										.Where(x => x != null)
										.Select(chara => (IBreakLimitCharacterPropertyViewModel)new BreakLimitCharacterPropertyViewModel(chara));
						}
				}

				/// <summary>
				/// 限界突破後の最大レベル
				/// </summary>
				public IObservable<int> BreakLimitAfterMaxLevel
				{
						get
						{
								// Example: a burst count of 2 with a material selected gives 3,
								// which is then turned into a level by
								// Strength.CalculateMaxLevelByBurstCount.
								return BreakLimitCount.Select(Strength.CalculateMaxLevelByBurstCount);
						}
				}

				/// <summary>
				/// 限界突破回数
				/// </summary>
				public IObservable<int> BreakLimitCount
				{
						get
						{
								// CombineLatest emits only after both streams have emitted at
								// least once. It then emits again whenever either one changes.
								return _stateStore.BaseSelectCharacter
										.CombineLatest(_stateStore.MaterialSelectCharacter, (baseChara, material) =>
										{
												if (baseChara == null) return 0;
												// With no base character the count is 0. A selected
												// material adds one break to the base's current
												// burst count.
												return material == null ? baseChara.Strength.Burst : baseChara.Strength.Burst + 1;
										});
						}
				}

				/// <summary>
				/// 必要ゴールド表示
				/// </summary>
				public IObservable<string> RequiredGoldAmount
				{
						get
						{
								// A null item requirement counts as 0 gold needed.
								return _stateStore.NeedBreakLimitItems
										.Select(x => x == null ? 0 : x.RequireGold)
										.Select(needGold =>
										{
												// Gold is read when the requirement emits and is not
												// watched for changes. Example: needing 5000 with
												// 3000 owned gives "<Color=red>5000</color>", while
												// owning 6000 gives "5000".
												return ConsumableCurrencyData.Instance.Gold.Value.Value >= needGold
														? needGold.ToString()
														: string.Format(NEED_GOLD_FORMAT, needGold);
										});
						}
				}

				/// <summary>
				/// 素材キャラリスト
				/// </summary>
				public IObservable<ISlideListLViewModel> RequireCharacterList
				{
						get
						{
								return _stateStore.BreakLimitMaterialList
										.Select(filterdList =>
										{
												// Emits null instead of an empty list view model
												// when there are no candidate materials.
												if (filterdList == null || !filterdList.Any())
												{
														return null;
												}

												// MaterialSelectCharacter is passed as both of the
												// last two arguments, so each thumbnail can read and
												// set the same material selection.
												var requireCharacterThumbnailList = filterdList
														.Select(
														character => new BreakLimitMaterialCharacterThumbnailViewModel(
																character, _stateStore.HavingParties, _stateStore.MaterialSelectCharacter,
																_stateStore.MaterialSelectCharacter))
														.Cast<ICommonCharacterThumbnailViewModel>()
														.ToList();

												return (ISlideListLViewModel)new SlideListLViewModel(requireCharacterThumbnailList);
										});
						}
				}

				/// <summary>
				/// 必要素材リスト
				/// </summary>
				public IObservable<List<IBreakLimitRequiredMaterialViewModel>> RequiredMaterialList
				{
						get
						{
								return _stateStore.NeedBreakLimitItems
									.Select(x =>
										{
												if (x == null) return null;

												var materialList = x.BreakLimitItemList.Select(y =>
												{
														// Pairs each required item with the owned item that
														// has the same ID. If the player owns none,
														// havingItem is null.
														Item havingItem = _stateStore.HavingItemList.FirstOrDefault(item => item.ID == y.ItemID);
														return (IBreakLimitRequiredMaterialViewModel)new BreakLimitRequiredMaterialViewModel(y, havingItem);
												}).ToList();

												return materialList;
										});
						}
				}

				/// <summary>
				/// 選択した素材の表示
				/// </summary>
				public IObservable<ICommonCharacterThumbnailViewModel> SelectMaterialViewModel {
						get
						{
								// Null is skipped, so resetting the material does not replace the
								// last shown material view model.
								return _stateStore.MaterialSelectCharacter
										.Where(x => x != null)
										.Select(chara => (ICommonCharacterThumbnailViewModel)new BreakLimitConfrimCharacterThumbnailViewModel(chara, _stateStore.HavingParties));
						}
				}

				/// <summary>
				/// 限界突破ボタン活性状態
				/// </summary>
				public IObservable<bool> CanBreakLimit
				{
						get
						{
								// The button is enabled exactly when a material character is
								// selected.
								return _stateStore.MaterialSelectCharacter
										.Select(x => x != null);
						}
				}

				#endregion

				#region public method

				/// <summary>
				/// ステータス右側の基準キャラ再設定ボタン
				/// </summary>
				public void ClickReselectBase()
				{
						// Clears the base before moving the stage back to BaseSelect, so streams
						// that depend on the base see null first.
						_stateStore.BaseSelectCharacter.OnNext(null);
						_stateStore.Stage.OnNext(CharacterBreakLimitState.BaseSelect);
				}

				/// <summary>
				/// 素材選択時のリセットボタンのクリック
				/// </summary>
				public void ClickResetButton()
				{
						_stateStore.MaterialSelectCharacter.OnNext(null);
				}

				/// <summary>
				/// 素材選択時_限界突破最終確認のキャンセルボタン
				/// </summary>
				public void ClickCancelButton()
				{
						_stateStore.Stage.OnNext(CharacterBreakLimitState.MaterialSelect);
				}

				/// <summary>
				/// 素材選択時の決定ボタン
				/// </summary>
				public void ClickDetermination()
				{
						_stateStore.Stage.OnNext(CharacterBreakLimitState.ConfirmationBreakLimit);
				}

				/// <summary>
				/// 限界突破確認時_決定ボタン押下
				/// </summary>
				public void ClickBreakLimit()
				{
						// The checks run in a fixed order: materials, then gold, then equipment.
						// Only the first failing one shows its popup. The equipment popup can
						// still continue to CheckAndDoBreakLimit if the player confirms.
						if (_stateStore.IsNotEnoughBreakLimitMaterials())
						{
								ShowPopupNotEnoughMaterials();
								return;
						}

						if (_stateStore.IsNotEnoughGold())
						{
								ShowPopupNotEnoughGold();
								return;
						}

						if (_stateStore.IsSelectCharaHasEquipment())
						{
								ShowPopupEquipmentLost();
								return;
						}

						CheckAndDoBreakLimit();
				}

				#endregion

				#region private method

				private void ShowPopupNotEnoughMaterials()
				{
						SoundPlayer.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
						PopupController.Instance.ObservableCommonPopupSelectButton(NOT_ENOUGH_MATERIAL_POPUP)
						.Subscribe(type =>
						{
								// Button2 sends the player to the special quest page with a
								// default chapter set. Any button closes the popup.
								if (type == SelectType.Button2)
								{
										PageRouter.Instance.GetTransition<QuestSpQuestTransition>().SetDefaultChapterID(new Program.Scripts.Domains.World.Chapter.ID(10001));
										PageRouter.Instance.DoTransition<QuestSpQuestTransition>(false);
								}
								PopupController.Instance.CloseStartAsCoroutine();
						});
				}

				private void ShowPopupNotEnoughGold()
				{
						SoundPlayer.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
						// OpenAndCloseCommonPopup opens and closes the popup itself. The body is
						// formatted with the word for break limit, First takes a single result,
						// and errors are logged.
						Observable.ReturnUnit()
								.OpenAndCloseCommonPopup(NOT_ENOUGH_GOLD_POPUP, trans => trans.FormatBodyText("限界突破"))
								.First()
								.Subscribe(_ => { }, Debug.LogException);
				}

				private void ShowPopupEquipmentLost()
				{
						SoundPlayer.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
						var transition = PopupController.Instance.GetCommonPopupTransition(EQUIPMENT_LOST_POPUP);
						// Replaces the popup body before subscribing, so the warning text is shown
						// when it opens.
						transition.Config.BodyText = EQUIPMENT_LOST_POPUP_BODY;

						PopupController.Instance.ObservableCommonPopupSelectButton(EQUIPMENT_LOST_POPUP)
								.Subscribe(type =>
								{
										// The popup is closed before continuing, and only Button1
										// carries on with the break limit.
										PopupController.Instance.CloseStartAsCoroutine();
										if (type == SelectType.Button1)
										{
												CheckAndDoBreakLimit();
										}
								});
				}

				private void CheckAndDoBreakLimit()
				{
						// A locked, grade-locked or party-assigned material sends the player to a
						// confirmation screen bound to the store. Otherwise the break limit runs
						// at once.
						if (_stateStore.IsShowLockChara() || _stateStore.IsShowGradeLock() || _stateStore.IsOrganizedChara())
						{
								var transition = PopupController.Instance.GetTransition<Unit.GradeLockConfirmationCharacterBreakLimitTransition>();
								transition.Bind(_stateStore);
								TransitionController.Instance.Transition(transition);
						}
						else
						{
								_stateStore.DoBreakLimit();
						}
				}

				#endregion
		}
}
