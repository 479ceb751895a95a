/*
 * Reads equipment enhancement tables from the enhancement repository: the experience table for a
 * given valuation, the gold cost table, and the table of experience gained by using equipment as
 * material. Each call is passed straight through, so any loading or caching happens in the
 * repository. The instance is created lazily on the first read of Instance.
 */
using System.Collections.Generic;
using UniRx;
using Program.Scripts.Domains.Equipment.Table;

namespace Program.Scripts.Components.Equipment
{
	public class EquipmentEnhanceComponent
	{
		private static EquipmentEnhanceComponent _instance;

		private readonly IEquipmentEnhanceRepository _repository;

		private EquipmentEnhanceComponent(IEquipmentEnhanceRepository repository)
		{
			_repository = repository;
		}

		public static EquipmentEnhanceComponent Instance
		{
			get
			{
				if (_instance != null)
				{
					return _instance;
				}

				_instance = new EquipmentEnhanceComponent(EquipmentEnhanceRepository.GetInstance());

				return _instance;
			}
		}

		public IObservable<List<EquipmentExperienceRow>> GetExperienceTable(int valuation)
		{
			return _repository.GetExperienceTable (valuation);
		}


		/// <summary>
		/// 強化にかかる必要ゴールドを取得
		/// </summary>
		/// <returns>The enhance consume gold list.</returns>
		public IObservable<List<EquipmentEnhancementCostRow>> GetExpCostTable()
		{
			return _repository.GetExpCostTable ();
		}

		/// <summary>
		/// 強化素材にする事で経験値が貰えるかを計算する際に必要な情報を取得する
		/// </summary>
		/// <returns>The material experience list.</returns>
		public IObservable<List<EquipmentExperienceAsMaterialRow>> GetMaterialExperienceTable()
		{
			return _repository.GetMaterialExperienceTable ();
		}
	}
}
