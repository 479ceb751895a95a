/*
 * Builds the LoginBonus domain object from a having-login-bonus DTO, with the reward list
 * converted by BonusDataFactory using the current day count.
 */
using System.Collections.Generic;
using App.Models;
using Program.Scripts.Domains.LoginBonus;

namespace Program.Scripts.Infrastructures.Factories.LoginBonus
{
    public static class LoginBonusFactory
    {
        const int LIST_NUM = 1;

        public static Domains.LoginBonus.LoginBonus Make(HavingLoginBonus dto)
        {
            var loginBonus = dto.loginBonus;
            var acquiredIndex = (int) dto.thisHavingLoginBonusReward.dayCount;
            var voice = loginBonus.naviCharacterVoiceResourceID;
            // On the last day the voice set is replaced by the fixed ID "final", whatever the
            // server sent.
            var voiceSetID = dto.isMaxDay ? "final" : loginBonus.naviCharacterVoiceSetID;

            // The index passed is dayCount minus LIST_NUM, so a dayCount of 3 becomes 2; the
            // sound-effect dictionary starts empty.
            var domain = new Domains.LoginBonus.LoginBonus(
                loginBonus.bgResourceID,
                loginBonus.naviCharacterResourceID,
                loginBonus.titleResourceID,
                BonusDataFactory.Make(
                    loginBonus.loginBonusRewards,
                    acquiredIndex
                ),
                (acquiredIndex - LIST_NUM),
                loginBonus.isLoop,
			new Dictionary<UI.Scripts.UIEnum.LoginBonusSEKind,UnityEngine.AudioClip>(),
                voice,
                voiceSetID,
                dto.existsNextLoginBonus
            );
            return domain;
        }
    }
}
