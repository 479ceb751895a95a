/*
 * Turns a camera target type into the GameObject the camera looks at for one battle unit. Field
 * targets come from the BackGroundViewModel singleton and are chosen by a relative field position
 * together with the unit's IsEnemy flag. Self is the unit's own avatar, and Target is taken from
 * the current animation request.
 */
using System;
using System.Linq;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain.AnimationBuilder;
using BattleStage.Scripts.Utils;
using UnityEngine;

namespace BattleStage.Scripts.Avatar
{
    static class AvatarCameraTargetTypeExtension
    {
        public static GameObject ToTargetObject(this AvatarCameraTargetType type, BattleUnit battleUnit)
        {
            switch (type)
            {
                case AvatarCameraTargetType.MypartyC:
                    // The field cases differ only in the RelativeFieldPosition they pass; IsEnemy
                    // is passed unchanged in each.
                    return SingletonMonoBehaviour<BackGroundViewModel>.Instance.GetFieldTarget(RelativeFieldPosition.Ally_Center, battleUnit.IsEnemy);
                case AvatarCameraTargetType.MypartyF:
                    return SingletonMonoBehaviour<BackGroundViewModel>.Instance.GetFieldTarget(RelativeFieldPosition.Ally_Front, battleUnit.IsEnemy);
                case AvatarCameraTargetType.EnepartyC:
                    return SingletonMonoBehaviour<BackGroundViewModel>.Instance.GetFieldTarget(RelativeFieldPosition.Enemy_Center, battleUnit.IsEnemy);
                case AvatarCameraTargetType.EnepartyF:
                    return SingletonMonoBehaviour<BackGroundViewModel>.Instance.GetFieldTarget(RelativeFieldPosition.Enemy_Front, battleUnit.IsEnemy);
                case AvatarCameraTargetType.FieldC:
                    return SingletonMonoBehaviour<BackGroundViewModel>.Instance.GetFieldTarget(RelativeFieldPosition.Field_Center, battleUnit.IsEnemy);
                case AvatarCameraTargetType.Self:
                    return battleUnit.Avater.gameObject;
                case AvatarCameraTargetType.Target:
                    //とりあえず対象にスキルを当てている前提で単体で対象を見る
                    try
                    {
                        // Takes the first target unit of the first skill result in
                        // AnimationRequestData.Current; an empty list makes First throw, which
                        // lands in the catch.
                        var target = AnimationRequestData.Current.SkillData.SkillResultDataList.First().TargetUnits.First();
                        return target.Avater.gameObject;
                    }
                    catch (Exception e)
                    {
                        // Any failure is reported through ResourceError with the exception
                        // message, and the camera falls back to the unit's own avatar.
                        ResourceError.Show(battleUnit.Avater, e.Message);
                        return battleUnit.Avater.gameObject;
                    }
            }
            // Reached for any type without a case, so callers must handle null.
            return null;
        }

    }
}
