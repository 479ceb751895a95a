/*
 * Builds Equipment domain objects from four message shapes. Owned equipment takes its effects,
 * level, lock, new-flag and equipper from the message and gets a count of 1. Pickup and selectable
 * entries describe unowned gear, so they use -1 for the equipper and instance IDs, take their main
 * and sub effects from the group master, and get a count of 0 or the listed count. Master data
 * always comes from EquipmentMasterFactory.
 */
using App.Models;
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Domains.Equipment.Group;
using Program.Scripts.Utils;
using UniqueID = Program.Scripts.Domains.Character.UniqueID;
using IEnhancementEquipmentResult = Program.Scripts.Domains.Equipment.IEnhancementEquipmentResult;
using Effect = Program.Scripts.Domains.Equipment.Effect;
using Level = Program.Scripts.Domains.Equipment.Level;

namespace Program.Scripts.Infrastructures.Factories.Equipment
{
    public static class EquipmentFactory
    {
        /// <summary>
        /// Main, sub and random effects are each built from the message's own effect fields. The
        /// equipper ID is wrapped as a character UniqueID, and the instance ID is used both in
        /// UserData and as the Equipment ID.
        /// </summary>
        public static Domains.Equipment.Equipment Make(App.Models.Equipment dto)
        {
            var masterData = EquipmentMasterFactory.Make(dto.master);
            var effects = new Effects(
                new Effect(dto.main),
                new Effect(dto.sub),
                new Effect(dto.random)
            );
            var userData = new UserData(
                new UniqueID(dto.equipperId),
                dto.id,
                dto.isLocked,
                new Level(dto.level.currentLevel, dto.level.currentLevelExperiencePoint, dto.level.nextLevelExperiencePoint),
                dto.isNew,
                0,
                new UnixTime(dto.acquisitionAt)
            );
            return new Domains.Equipment.Equipment(
                new ID(dto.id),
                masterData,
                effects,
                userData,
                1
            );
        }

        /// <summary>
        /// Reuses the owned-equipment overload for the enhanced item and pairs it with the result
        /// value.
        /// </summary>
        public static IEnhancementEquipmentResult Make(App.Models.EnhancementEquipmentResult result)
        {
            return new Domains.Equipment.EnhancementEquipmentResult(result.result, Make(result.equipment));
        }

        /// <summary>
        /// The master comes from the group overload of EquipmentMasterFactory, whose random effect
        /// is a dummy, so the third effect here is that dummy. The level is set to the group's
        /// maximum with 0 experience; for example, a group with max level 40 shows as level 40.
        /// </summary>
        public static Domains.Equipment.Equipment Make(PickupEquipmentGroup pickupEquipmentGroup)
        {
            var masterData = EquipmentMasterFactory.Make(pickupEquipmentGroup.equipmentGroup);
            var mainEffectMaster = masterData.Group.MainEffectMaster;
            var subEffectMaster = masterData.Group.SubEffectMaster;

            var effects = new Effects(
                new Effect(mainEffectMaster),
                new Effect(subEffectMaster),
                masterData.RandomEffect
            );
            var userData = new UserData(
                new UniqueID(-1), //NOTE: 未所持なので
                -1, //NOTE: 未所持なので
                false,
                new Level((int)masterData.Group.MaxLevel, 0, 0),
                false,
                0,
                new UnixTime(0)
            );
            return new Domains.Equipment.Equipment(
                new ID((int)pickupEquipmentGroup.id),
                masterData,
                effects,
                userData,
                0);
        }

        /// <summary>
        /// The level comes from the message with 0 experience, and the count passed last is
        /// dto.count.
        /// </summary>
        public static Domains.Equipment.Equipment Make(SelectableEquipment dto)
        {
            var masterDto = dto.master;
            var masterData = EquipmentMasterFactory.Make(masterDto);
            var mainEffectMaster = masterData.Group.MainEffectMaster;
            var subEffectMaster = masterData.Group.SubEffectMaster;

            var effects = new Effects(
                new Effect(mainEffectMaster),
                new Effect(subEffectMaster),
                masterData.RandomEffect
            );
            var userData = new UserData(
                new UniqueID(-1), //NOTE: 未所持なので
                -1, //NOTE: 未所持なので
                false,
                new Level((int)dto.level, 0, 0),
                false,
                0,
                new UnixTime(0)
            );

            return new Domains.Equipment.Equipment(
                new ID(0), //NOTE: 一覧にはIDを含めないのでダミーデータ
                masterData,
                effects,
                userData,
                (int)dto.count); //NOTE: 所持数は、未所持を識別するのに必要なので使う
        }
    }
}
