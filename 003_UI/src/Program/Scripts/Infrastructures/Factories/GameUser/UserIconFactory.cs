/*
 * Converts the server's icon holdings into domain UserIcon lists through two Make overloads.
 * Ordinary icons keep their avatar flag and carry no stat effect. Special icons are never avatars;
 * they carry a stat bonus whose label SetType maps to a status type and whose amount is copied as
 * sent.
 */
using System.Collections.Generic;
using App.Models;
using Program.Scripts.Domains.GameUser;
using UserIcon = Program.Scripts.Domains.GameUser.UserIcon;
using UI.Scripts.UIEnum;
using Vexe.Runtime.Extensions;

namespace Program.Scripts.Infrastructures.Factories.GameUser
{
    public class UserIconFactory
    {
        public static List<UserIcon> Make(List<HavingUserIcon> userIcon)
        {
            var userIconList = new List<UserIcon>();
            userIcon.Foreach(x =>
            {
                // Ordinary icons have no status effect, so every one gets type None and amount 0.
                userIconList.Add(new UserIcon(x.userIcon.id, x.userIcon.resourceId, x.isNew, x.isAvatar, CharacterStatusParameterType.None, 0));
            });
            return userIconList;
        }
        
        public static List<UserIcon> Make(List<HavingSpecialUserIcon> userIcon)
        {
            var specialIcon = new List<UserIcon>();
            userIcon.Foreach(x =>
            {
                // isAvatar is fixed to false for special icons. The amount is passed even when
                // SetType yields None.
                specialIcon.Add(new UserIcon(x.specialUserIcon.id, x.specialUserIcon.resourceId, x.isNew, false, SetType(x.specialUserIcon.effect.parameteryType), x.specialUserIcon.effect.amount));
            });
            return specialIcon;
        }

        /// <summary>
        /// Matches the label exactly and case-sensitively. Any other text, including null, gives
        /// None; for example "hp" maps to None.
        /// </summary>
        static CharacterStatusParameterType SetType(string data)
        {
            switch (data)
            {
                case "HP" :
                    return CharacterStatusParameterType.Hp;
                
                case "攻撃力" :
                    return CharacterStatusParameterType.Attack;
                
                case "防御力" :
                    return CharacterStatusParameterType.Defense;
                
                case "素早さ" :
                    return CharacterStatusParameterType.Agility;
            }
            return CharacterStatusParameterType.None;
        }
    }
}
