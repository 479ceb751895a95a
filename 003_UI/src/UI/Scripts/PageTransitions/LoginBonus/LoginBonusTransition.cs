/*
 * Page transition for the login-bonus screen. A caller turns domain login-bonus data into a
 * LoginBonusViewModel through Bind, and BindLoadedModels later hands that model to the
 * LoginBonusView on the page instance. Bind must therefore run before BindLoadedModels, or the
 * view is bound to a null model. LoadAsync fetches nothing; it only raises and clears the loading
 * flag around one frame. Each reward entry becomes a view model of its own type, keeping the order
 * of the source list.
 */
using System.Collections;
using Program.Scripts.Domains.LoginBonus;
using UI.Scripts.Page.LoginBonus;
using UI.Scripts.PageTransitions.LoginBonus;
using UI.Scripts.PageViewModels.LoginBonus;
using UI.Scripts.Parts;
using UI.Scripts.Interfaces.LoginBonus;
using UI.Scripts.PageViewModels.Popup.SubPage;
using UnityEngine;
using Vexe.Runtime.Extensions;

namespace UI.Scripts.PageTransitions.LoginBonus
{
	public class LoginBonusTransition : PageTransition
	{
		private LoginBonusViewModel _viewModel;

		public override IEnumerator LoadAsync()
		{
			// Raising the flag, yielding one frame and clearing it gives anything watching
			// _loading one true-then-false cycle even though nothing is loaded.
			_loading.Value = true;
			yield return null;
			_loading.Value = false;
		}

		public override void BindLoadedModels()
		{
			var view = PageInstance.gameObject.GetComponent<LoginBonusView>();
			// _viewModel is whatever the last Bind call built; it is not cleared here, so a later
			// binding without a new Bind reuses it.
			view.Bind(_viewModel);
		}

		public void Bind(Program.Scripts.Domains.LoginBonus.LoginBonus data)
		{
			_viewModel = new LoginBonusViewModel(
				data.BackgroundImageResourceID,
				new LoginBonusNaviCharaViewModel(data.NaviCharaImageResourceID),
				new LoginBonusTitleLogoViewModel(data.TitleLogoImageResourceID),
				SetRewardList(data),
				data.TodayAcquiredRewardIndex,
				data.IsSheetLoop,
				new LoginBonusSESetViewModel(data.SetMap),
				new LoginBonusVoiceSetViewModel(data.Voice),
				data.VoiceSetID,
				data.IsNextLoginBonus
				);
		}

		public override bool ForceTransition { get { return true; } }

		private static System.Collections.Generic.List<ILoginBonusRewardViewModel> SetRewardList(Program.Scripts.Domains.LoginBonus.LoginBonus data)
		{
			var list = new System.Collections.Generic.List<ILoginBonusRewardViewModel>();
			// Entries are appended in source order, so list positions match RewardDataList
			// positions; an empty source gives an empty list.
			data.RewardDataList.Foreach(rewardData => { list.Add(SetRewardData(rewardData)); });

			return list;
		}

		/// <summary>
		/// Picks the view model from the reward type. Character and Equipment entries must be
		/// CharaBonusData and EquipBonusData. Any other type falls through and must be
		/// ItemBonusData, or the cast throws InvalidCastException.
		/// </summary>
		private static ILoginBonusRewardViewModel SetRewardData(IBonusData rewardData)
		{
			// Currency rewards need no cast to a subtype, since they use only the IBonusData
			// fields.
			if (rewardData.LoginBonusRewardType == UIEnum.LoginBonusRewardType.Currency)
			{
				return new LoginBonusCurrencyRewardViewModel(rewardData.Amount, rewardData.OrderNumber,
															 rewardData.IsAcquired, rewardData.IsFeatured);
			}

			if (rewardData.LoginBonusRewardType == UIEnum.LoginBonusRewardType.Character)
			{
				var charaData = (CharaBonusData)rewardData;
				return new LoginBonusCharacterRewardViewModel(charaData.IsMaterial,
															  charaData.CharacterID, charaData.ResourceID,
															  charaData.CharacterType, charaData.Grade, charaData.Name,
															  rewardData.Amount, rewardData.OrderNumber, rewardData.IsAcquired, rewardData.IsFeatured);
			}

			if (rewardData.LoginBonusRewardType == UIEnum.LoginBonusRewardType.Equipment)
			{
				var equipData = (EquipBonusData)rewardData;
				return new LoginBonusEquipmentRewardViewModel(equipData.IsMaterial,
															  equipData.EquipmentID, equipData.ResourceID,
															  equipData.EquipType, equipData.Grade, equipData.Name,
															  rewardData.Amount, rewardData.OrderNumber, rewardData.IsAcquired, rewardData.IsFeatured);
			}

			var itemData = (ItemBonusData)rewardData;
			return new LoginBonusItemRewardViewModel(itemData.ResourceID, itemData.Name, rewardData.Amount,
													 rewardData.OrderNumber, rewardData.IsAcquired, rewardData.IsFeatured);
		}
	}
}
