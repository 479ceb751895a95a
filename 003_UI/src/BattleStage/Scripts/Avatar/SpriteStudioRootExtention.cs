/*
 * Extensions that read the single animation inside a SpriteStudio root and map its name to an
 * AvatarAnimationType by matching it against the enum's names.
 */
using System.Collections.ObjectModel;
using System.Linq;
using static Library_SpriteStudio.Data;

namespace BattleStage.Scripts.Avatar
{
    static class SpriteStudioRootExtention
    {
        //　AvatarAnimationType
        public static readonly ReadOnlyCollection<string> AnimationTypeNames = System.Array.AsReadOnly(System.Enum.GetNames(typeof(AvatarAnimationType)));

        public static Animation GetAnimationData(this Script_SpriteStudio_Root root)
        {
            var list = root.DataAnimation.ListDataAnimation;
            // Throws unless exactly one animation is present, so every other method here throws in
            // that case too.
            if (list.Length != 1)
            {
                throw new System.InvalidOperationException("指定された SSRoot の中に複数のアニメーションが含まれています");
            }
            return list.First();
        }

        public static AvatarAnimationType GetAnimationType(this Script_SpriteStudio_Root root)
        {
            var name = root.GetAnimationData().Name;
            var index = AnimationTypeNames.IndexOf(name);
            if (index < 0)
            {
                throw new System.InvalidOperationException(
                    string.Format("アニメーション名が命名規則に反しています。 Name:{0}", name));
            }
            return (AvatarAnimationType) index;
        }

        public static AnimationParts GetAnimationParts(this Script_SpriteStudio_Root root, int partsID)
        {
            var animation = root.GetAnimationData();
            return animation.DataGetAnimationParts(partsID);
        }

        public static bool IsAnimationRoot(this Script_SpriteStudio_Root root)
        {
            var name = root.GetAnimationData().Name;
            // The match is exact and case-sensitive against the enum names.
            return SpriteStudioRootExtention.AnimationTypeNames.IndexOf(name) >= 0;
        }
    }
}
