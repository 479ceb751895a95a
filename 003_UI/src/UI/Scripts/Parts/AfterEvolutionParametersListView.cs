/*
 * Fills the post-evolution panel for one character: mana element name, colour and icon, character
 * type name and icon, and the HP, attack, defense and agility values from its strength. Bind and
 * UpdateView run the same three setters. Texts are set at once, while icons arrive later from
 * CommonIconLoader observables whose subscriptions are tied to this component's lifetime.
 */
using System;
using BattleStage.Scripts.Domain.BattleUnit;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Character.Status;
using Program.Scripts.Extensions;
using UI.Scripts.Common.AssetBundle;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
	public class AfterEvolutionParametersListView : MonoBehaviour
    {
		[SerializeField] private Image _characterManaTypeIconImage;

		[SerializeField] private Text _characterManaTypeText;

		[SerializeField] private Image _characterAbilityTypeIconImage;
		
		[SerializeField] private Text _characterAbilityTypeText;

		[SerializeField] private Text _hpText;
		
		[SerializeField] private Text _attackText;
		
		[SerializeField] private Text _defenseText;
		
		[SerializeField] private Text _agilityText;

		private CharacterDetail _characterDetail;

		public void Bind(CharacterDetail characterDetail)
		{
			_characterDetail = characterDetail;
			SetCharacterManaType(characterDetail.Character.Spec.Element);
			SetCharacterAbilityType(characterDetail.Character.Spec.CharacterType);
			SetCharacterStatusParametersView(characterDetail.Character.Strength);
		}

		private void UpdateView(CharacterDetail characterDetail)
		{
			SetCharacterManaType(characterDetail.Character.Spec.Element);
			SetCharacterAbilityType(characterDetail.Character.Spec.CharacterType);
			SetCharacterStatusParametersView(characterDetail.Character.Strength);
		}

		private void SetCharacterManaType(Element element)
		{
			
			_characterManaTypeText.color = element.ToColor();
			_characterManaTypeText.text = element.ToDisplayName();
			
			// The icon image is activated only once a sprite is delivered, and nothing here hides
			// it again, so an earlier icon stays visible until a new one arrives.
			CommonIconLoader.LoadManaIconImage(element)
				.Subscribe(sprite =>
				{
					_characterManaTypeIconImage.sprite = sprite;
					_characterManaTypeIconImage.gameObject.SetActive(true);
				})
				.AddTo(this);
		}

		private void SetCharacterAbilityType(CharacterType type)
		{
			_characterAbilityTypeText.text = type.ToDisplayName();
			
			CommonIconLoader.LoadUnitTypeIconImage(type).Subscribe(sprite =>
			{
				_characterAbilityTypeIconImage.sprite = sprite;
				_characterAbilityTypeIconImage.gameObject.SetActive(true);
			}).AddTo(this);
		}

		private void SetCharacterStatusParametersView(Strength strength)
		{
			_hpText.text = strength.Hp.ToString();
			_attackText.text = strength.Attack.ToString();
			_defenseText.text = strength.Defense.ToString();
			_agilityText.text = strength.Agility.ToString();
		}
    }
}
