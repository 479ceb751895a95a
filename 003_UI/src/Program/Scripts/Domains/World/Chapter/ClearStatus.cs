/*
 * Pairs a difficulty with a cleared flag and parses the difficulty from a string. Matching is
 * case-insensitive, so "Hard" and "HARD" both give Difficulity.Hard. Any other text throws
 * ArgumentOutOfRangeException carrying the rejected value.
 */
using System;
using Program.Scripts.Domains.Quest;

namespace Program.Scripts.Domains.World.Chapter
{
    public class ClearStatus
    {
        public ClearStatus(string difficulity, bool isClear)
        {
            switch(difficulity.ToLower())
            {
                case "easy":
                    Difficulity = Quest.Difficulity.Easy;
                    break;
                case "normal":
                    Difficulity = Quest.Difficulity.Normal;
                    break;
                case "hard":
                    Difficulity = Quest.Difficulity.Hard;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(difficulity), difficulity, null);
            }

            IsClear = isClear;
        }
        
        public Difficulity Difficulity { get; private set; }
        
        public bool IsClear { get; private set; }
    }
}
