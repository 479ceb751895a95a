/*
 * Builds domain GameUser objects from two message shapes. The GameUser overload copies flat fields
 * and capacities directly. The UserProfile overload assembles guild, arena and basic user
 * information, a birth month inside UserShopInfomation, capacities and an optional partner
 * character before calling a different GameUser constructor. Both build AP and BP through
 * APFactory and BPFactory, and both gather the character, equipment and item capacities into a
 * MaxPossessionGroup.
 */
using AppModels = App.Models;
using Program.Scripts.Domains.Arena;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Guild;
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Infrastructures.Factories.Character;
using Program.Scripts.Utils;
using System;
using Program.Scripts.Domains.Errors;

namespace Program.Scripts.Infrastructures.Factories.GameUser
{
    public class GameUserFactory
    {
        public GameUserFactory()
        {
        }

        public static Domains.GameUser.GameUser Make(AppModels.GameUser gameUserModel)
        {
            var id = gameUserModel.id;
            // guildID is cast to uint here, while the UserProfile overload passes gameUser.guildID
            // uncast into UserBasicInformation.
            var guildID = (uint)gameUserModel.guildID;
            var gameUserName = gameUserModel.name;
            var icon = gameUserModel.icon;
            var rank = gameUserModel.rank;
            var lastLoginAt = new UnixTime(gameUserModel.last_login_at);
            var ap = APFactory.Make(gameUserModel.ap);
            var bp = BPFactory.Make(gameUserModel.bp);
            var maxPossession = new MaxPossessionGroup(gameUserModel.character_capacity, gameUserModel.equipment_capacity, gameUserModel.item_capacity);
            return new Domains.GameUser.GameUser(
                id, guildID, gameUserName, icon, rank,
                gameUserModel.experience, gameUserModel.necessary_experience,
                ap, bp, lastLoginAt, maxPossession, gameUserModel.maxRank);
        }

        public static Domains.GameUser.GameUser Make(AppModels.UserProfile userProfile)
        {
            // The placeholder fills the same four constructor positions, in the order icon ID,
            // resource ID, guild ID, name: two zeros for the IDs, an empty string for the resource
            // ID and null for the name.
            var guildInformation = userProfile.guild == null ? new GuildInformation(0, string.Empty, 0, null) : new GuildInformation( //ギルド未所属でもnullにならないためのIf文
                (int)userProfile.guild.iconId,
                userProfile.guild.resourceId,
                userProfile.guild.id,
                userProfile.guild.name
            );

            // arenaStatus and gameUser are read without null checks, unlike guild and
            // partnerCharacter, so a profile must include both.
            var userInformation = new UserInformation
            (
                new ResourceID(userProfile.gameUser.icon),
                new UserBasicInformation //リソース解放で現在のアイコンが取得できないので、後方互換として一旦呼び出し側のものを継続して使用
                (
                    new Domains.GameUser.ID(userProfile.gameUser.id),
                    userProfile.gameUser.icon,
                    userProfile.gameUser.name,
                    userProfile.gameUser.rank,
                    new UnixTime(userProfile.gameUser.last_login_at),
                    userProfile.gameUser.guildMemberType,
                    userProfile.gameUser.guildID
                )
                ,
                new ArenaInformation(
                    (int)userProfile.arenaStatus.classID,
                    userProfile.arenaStatus.className,
                    (int)userProfile.arenaStatus.rankingPoint,
                    (int)userProfile.arenaStatus.totalRankingNumber
                    ),
                guildInformation
            );
            var gameUserInfo = userProfile.gameUser;
            // A birth date exists only when year and month are both non-zero, and its day is
            // always 1; a profile with a month but year 0 gets null. An out-of-range month or year
            // makes the DateTime constructor throw ArgumentOutOfRangeException.
            DateTime? birth = gameUserInfo.birth_year != default && gameUserInfo.birth_month != default
                ? new DateTime((int)gameUserInfo.birth_year, (int)gameUserInfo.birth_month, 1)
                : (DateTime?)null;

            var shopInformation = new UserShopInfomation(birth, default);

            var maxPossession = new MaxPossessionGroup(userProfile.gameUser.character_capacity, userProfile.gameUser.equipment_capacity, userProfile.gameUser.item_capacity);
            // partnerCharacter is passed as null when the profile has none.
            var partnerCharacter = userProfile.partnerCharacter == null ? null : CharacterDetailFactory.Make(userProfile.partnerCharacter);

            var gameUser = userProfile.gameUser;
            var ap = APFactory.Make(gameUser.ap);
            var bp = BPFactory.Make(gameUser.bp);
            // gameUser.icon is passed a third time here, next to the ResourceID and
            // UserBasicInformation copies built above.
            return new Domains.GameUser.GameUser(userInformation, shopInformation, bp, ap, gameUser.maxRank, gameUser.experience, gameUser.necessary_experience, partnerCharacter, maxPossession, userProfile.existsNewUserIcon, userProfile.existsNewSpecialUserIcon, gameUser.icon);
        }
    }
}
