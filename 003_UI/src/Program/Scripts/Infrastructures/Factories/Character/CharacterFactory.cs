/*
 * Builds the client's Character domain object from six protobuf shapes, each overload taking what
 * its message supplies and filling the rest with fixed values. Owned-unit messages give a unique
 * ID, a favorite flag, stats from StrengthFactory and an acquisition time. Master-only messages
 * get a null unique ID, an acquisition time of UnixTime(0), and either stats from StrengthFactory
 * or a Strength built from the message's level or status fields. Every overload takes its spec
 * from SpecFactory and its resource ID from the character's group, and builds UserSetting with its
 * last two flags false.
 */
using System.Collections.Generic;
using App.Models;
using Program.Scripts.Utils;

namespace Program.Scripts.Infrastructures.Factories.Character
{
    public static class CharacterFactory
    {
        /// <summary>
        /// Maps an owned unit as listed and passes havingEquipments through to StrengthFactory,
        /// which receives null when the caller omits the list. The new-flag and the owner flag are
        /// copied from the message.
        /// </summary>
        public static Domains.Character.Character Make(
            ListableUnit protobuf,
            List<Domains.Equipment.Equipment> havingEquipments = null
        )
        {
            var uniqueID = new Domains.Character.UniqueID(protobuf.id);
            var characterID = new Domains.Character.ID(protobuf.character.id);
            var resourceID = new Domains.Character.ResourceID(protobuf.character.group.resourceID);
            var strength = Domains.Character.Status.StrengthFactory.Make(protobuf, havingEquipments);
            var spec = Domains.Character.Status.SpecFactory.Make(protobuf.character);
            var userSetting =
                new Domains.Character.Status.UserSetting(
                    protobuf.favorite,
                    protobuf.isOwner,
                    false,
                    false
                );
            var acquisitionAt = new UnixTime(protobuf.acquisitionAt);
            return new Domains.Character.Character(
                uniqueID,
                characterID,
                resourceID,
                protobuf.isNew,
                spec,
                strength,
                userSetting,
                acquisitionAt
            );
        }

        /// <summary>
        /// Returns null for a null unit instead of throwing. Ownership comes from isOwn, which
        /// defaults to true, and the new-flag passed to Character is always true here.
        /// </summary>
        public static Domains.Character.Character Make(App.Models.Unit protobuf, bool isOwn = true)
        {
            if (protobuf == null) return null;
            var uniqueID = new Domains.Character.UniqueID(protobuf.id);
            var characterID = new Domains.Character.ID(protobuf.character.id);
            var resourceID = new Domains.Character.ResourceID(protobuf.character.group.resourceID);
            var strength = Domains.Character.Status.StrengthFactory.Make(protobuf);
            var spec = Domains.Character.Status.SpecFactory.Make(protobuf.character);
            var userSetting =
                new Domains.Character.Status.UserSetting(
                    protobuf.favorite,
                    isOwn,
                    false,
                    false
                );
            var acquisitionAt = new UnixTime(protobuf.acquisitionAt);
            return new Domains.Character.Character(
                uniqueID,
                characterID,
                resourceID,
                true,
                spec,
                strength,
                userSetting,
                acquisitionAt
            );
        }

        /// <summary>
        /// Maps a bare master character with no unique ID, not favorited and marked owned and new.
        /// Its stats come from StrengthFactory's Character overload and its acquisition time is 0.
        /// </summary>
        public static Domains.Character.Character Make(App.Models.Character protobuf)
        {
            var characterID = new Domains.Character.ID(protobuf.id);
            var strength = Domains.Character.Status.StrengthFactory.Make(protobuf);
            var resourceID = new Domains.Character.ResourceID(protobuf.group.resourceID);
            var spec = Domains.Character.Status.SpecFactory.Make(protobuf);
            var userSetting =
                new Domains.Character.Status.UserSetting(
                    false,
                    true,
                    false,
                    false
                );
            var acquisitionAt = new UnixTime(0);
            return new Domains.Character.Character(
                null,
                characterID,
                resourceID,
                true,
                spec,
                strength,
                userSetting,
                acquisitionAt
            );
        }

        /// <summary>
        /// Same shape as the master-character overload, but this message yields no stats here, so
        /// Strength is all zeros with a null last argument.
        /// </summary>
        public static Domains.Character.Character Make(ListableCharacter protobuf)
        {
            var characterID = new Domains.Character.ID(protobuf.id);
            var resourceID = new Domains.Character.ResourceID(protobuf.group.resourceID);
            var strength = new Domains.Character.Status.Strength(0, 0, 0, 0, 0, 0, 0, null);
            var spec = Domains.Character.Status.SpecFactory.Make(protobuf);
            var userSetting =
                new Domains.Character.Status.UserSetting(
                    false,
                    true,
                    false,
                    false
                );
            var acquisitionAt = new UnixTime(0);
            return new Domains.Character.Character(
                null,
                characterID,
                resourceID,
                true,
                spec,
                strength,
                userSetting,
                acquisitionAt
            );
        }

        /// <summary>
        /// Maps a pickup entry using the stats in its status message, at a fixed level chosen by
        /// grade, and with the new-flag false.
        /// </summary>
        public static Domains.Character.Character Make(PickupUnit protobuf)
        {
            var listableCharacter = protobuf.character;
            var listableCharacterStatus = protobuf.status;

            var characterID = new Domains.Character.ID(listableCharacter.id);
            var resourceID = new Domains.Character.ResourceID(listableCharacter.group.resourceID);
            // For example, grade 7 gives level 70, and any other grade, such as 5, gives level 50.
            var level = listableCharacter.grade == 7
                ? 70 // NOTE: grade == 7 はアップデート前のガチャキャラで、レベル70のステータスで出す
                : 50;
            // Level, HP, attack, defence and agility come from above. The sixth and seventh
            // arguments stay 0 and the last is null.
            var strength = new Domains.Character.Status.Strength(
                level,
                (int)listableCharacterStatus.hp,
                (int)listableCharacterStatus.attack,
                (int)listableCharacterStatus.defence,
                (int)listableCharacterStatus.agility,
                0,
                0,
                null
            );
            var spec = Domains.Character.Status.SpecFactory.Make(listableCharacter);
            var userSetting =
                new Domains.Character.Status.UserSetting(
                    false,
                    true,
                    false,
                    false
                );
            var acquisitionAt = new UnixTime(0);
            return new Domains.Character.Character(
                null,
                characterID,
                resourceID,
                false,
                spec,
                strength,
                userSetting,
                acquisitionAt
            );
        }

        /// <summary>
        /// Maps a selectable unit: level and break limit come from the message, while HP, attack,
        /// defence and agility stay 0, and the new-flag is false.
        /// </summary>
        public static Domains.Character.Character Make(SelectableUnit protobuf)
        {
            var listableCharacter = protobuf.master;
            var characterID = new Domains.Character.ID(listableCharacter.id);
            var resourceID = new Domains.Character.ResourceID(listableCharacter.group.resourceID);
            var strength = new Domains.Character.Status.Strength((int)protobuf.level, 0, 0, 0, 0, 0, (int)protobuf.breakLimit, null);
            var spec = Domains.Character.Status.SpecFactory.Make(listableCharacter);
            var userSetting =
                new Domains.Character.Status.UserSetting(
                    false,
                    true,
                    false,
                    false
                );
            var acquisitionAt = new UnixTime(0);
            return new Domains.Character.Character(
                null,
                characterID,
                resourceID,
                false,
                spec,
                strength,
                userSetting,
                acquisitionAt
            );
        }
    }
}
