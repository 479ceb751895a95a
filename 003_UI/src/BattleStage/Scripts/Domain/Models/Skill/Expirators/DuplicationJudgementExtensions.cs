/*
 * Helpers that sort DuplicationJudgement values into decided and undecided, fold a sequence of
 * them into one verdict, and turn a comparison of two values into a verdict.
 */
using System;
using System.Collections.Generic;
using BattleStage.Scripts.Domain.Models.Status;

namespace BattleStage.Scripts.Domain.Models.Skill.Expirators
{
    public static class DuplicationJudgementExtensions
    {
        public static bool IsDetermmined(this DuplicationJudgement result)
            => result == DuplicationJudgement.Overwrite || result == DuplicationJudgement.KeepPrevious;

        public static bool IsUndetermmined(this DuplicationJudgement result)
            => result == DuplicationJudgement.Equivalent || result == DuplicationJudgement.Undecidable;

        /// <summary>
        /// Equivalent counts as withdrawing the newer effect, so on a tie the earlier one is kept.
        /// </summary>
        public static bool ShouldWithdrawNewer(this DuplicationJudgement result)
            => result == DuplicationJudgement.Equivalent || result == DuplicationJudgement.KeepPrevious;

        public static DuplicationJudgement GetDeterminedOrLast(this IEnumerable<DuplicationJudgement> source)
        {
            var judgement = DuplicationJudgement.Undecidable;
            foreach (var result in source)
            {
                // Example: [Undecidable, Equivalent, Overwrite] returns Overwrite at the third
                // item; [Equivalent, Undecidable] returns Equivalent; an empty sequence returns
                // Undecidable.
                if (result.IsDetermmined()) return result;
                if (result == DuplicationJudgement.Undecidable) continue;
                judgement = result;
            }

            return judgement;
        }

        public static DuplicationJudgement AcceptGreater(this IComparable earlier, IComparable newComing)
        {
            // Both arguments are boxed, so they need the same runtime type for CompareTo to accept
            // them; the callers compare float with float and int with int.
            var result = earlier.CompareTo(newComing);
            if (result == 0) return DuplicationJudgement.Equivalent;

            // The greater value wins: a larger earlier value keeps the previous state, a larger
            // newcomer overwrites it.
            return result > 0
                ? DuplicationJudgement.KeepPrevious
                : DuplicationJudgement.Overwrite;
        }
    }
}
