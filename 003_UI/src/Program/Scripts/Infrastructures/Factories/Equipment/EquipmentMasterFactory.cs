/*
 * Builds equipment MasterData from either a full equipment master or only a group master; both
 * overloads use EquipmentGroupMasterFactory for the group.
 */
using App.Models;
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Domains.Equipment.Group;
using Program.Scripts.Infrastructures.Factories.Equipment.Group;
using Effect = Program.Scripts.Domains.Equipment.Effect;

namespace Program.Scripts.Infrastructures.Factories.Equipment
{
    public static class EquipmentMasterFactory
    {
        public static MasterData Make(EquipmentMaster dto)
        {
            var equipmentGroupMaster = EquipmentGroupMasterFactory.Make(dto.group);
            var randomEffectMaster = new Effect(dto.randomEffect);
            return new MasterData(dto.id, equipmentGroupMaster, randomEffectMaster);
        }

        /// <summary>
        /// A group-only master has no random effect, so Effect.MakeDummy fills that slot, and the
        /// group's ID becomes the master ID.
        /// </summary>
        public static MasterData Make(App.Models.EquipmentGroupMaster dto)
        {
            var equipmentGroupMaster = EquipmentGroupMasterFactory.Make(dto);
            var randomEffectMaster = Effect.MakeDummy();
            return new MasterData((int)dto.ID, equipmentGroupMaster, randomEffectMaster);
        }
    }
}
