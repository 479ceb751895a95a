/*
 * Builds Strength from three server models. For ListableUnit and Unit it uses the sent level,
 * stats and experience, and passes breakLimit as Burst. It keeps only equipment whose
 * EquippedCharacterID equals the unit's id. For Character it gives a level-1 starting status from
 * the master minimum stats, with zero experience, zero burst and no equipment.
 */
using System.Linq;
using System.Collections.Generic;
using App.Models;
using Program.Scripts.Infrastructures.Factories.Equipment;

namespace Program.Scripts.Domains.Character.Status
{
	public static class StrengthFactory
	{
		/// <summary>
		/// キャラクターステータスを作る
		/// </summary>
		public static Strength Make(ListableUnit protobuf, List<Equipment.Equipment> havingEquipments)
		{
			// A null havingEquipments yields null here, so the Strength keeps its base stats. The
			// filter is lazy and runs when the Strength constructor calls ToList.
			var equippedEquipments = havingEquipments?.Where(x => x.EquippedCharacterID.Value == protobuf.id);
			
			return new Strength(
				(int)protobuf.level,
				(int)protobuf.status.hp,
				(int)protobuf.status.attack,
				(int)protobuf.status.defence,
				(int)protobuf.status.agility,
				protobuf.experience,
				(int)protobuf.breakLimit,
				equippedEquipments
			);
		}

		public static Strength Make(App.Models.Character protobuf)
		{
			return new Strength(
				1,
				protobuf.statusMaster.hp.min,
				protobuf.statusMaster.attack.min,
				protobuf.statusMaster.defence.min,
				protobuf.statusMaster.agility.min,
				0,
				0,
				null
			);
		}
		
		public static Strength Make(Unit protobuf)
		{
			// Converts every equipment in the unit's status, then keeps only those equipped on
			// this unit.
			var equippedEquipments = protobuf
				.status
				.equipments
				.Select(EquipmentFactory.Make)
				.Where(x => x.EquippedCharacterID.Value == protobuf.id);
			
			return new Strength(
				(int)protobuf.level,
				(int)protobuf.status.hp,
				(int)protobuf.status.attack,
				(int)protobuf.status.defence,
				(int)protobuf.status.agility,
				protobuf.experience,
				(int)protobuf.breakLimit,
				equippedEquipments
			);
		}
	}

}
