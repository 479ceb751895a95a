/*
 * Maps each Difficulity value to its lowercase code string; a value outside Easy, Normal and Hard,
 * such as an undefined cast integer, throws ArgumentOutOfRangeException carrying that value.
 */
using Program.Scripts.Domains.Base;
using UnityEngine;

namespace Program.Scripts.Domains.Quest
{
    public static class DifficulityExt
    {
        public static string ToCode(this Difficulity difficulity)
        {
            switch (difficulity)
            {
                case Difficulity.Easy:
                    return "easy";
                case Difficulity.Normal:
                    return "normal";
                case Difficulity.Hard:
                    return "hard";
                default:
                    throw new System.ArgumentOutOfRangeException(nameof(difficulity), difficulity, null);
            }
        }
    }
}
