/*
 * Maps each chapter clear status in the message to a domain ClearStatus with the same difficulty
 * and clear flag, keeping the list order. An empty list gives an empty list.
 */
using System.Collections.Generic;
using System.Linq;
using ClearStatus = App.Models.ListableChapter.ClearStatus;

namespace Program.Scripts.Infrastructures.Factories.Word
{
    public class ChapterStatusFactory
    {
        public ChapterStatusFactory()
        {
        }

        public static List<Domains.World.Chapter.ClearStatus> Make(List<ClearStatus> proto)
        {
            return proto
                .Select(x => new Domains.World.Chapter.ClearStatus(x.difficulty, x.isClear))
                .ToList();
        }
    }
}
