/*
 * Chapter header: number, title, achievement rate and current difficulty, plus open checks for
 * normal and hard. OnDifficulityChanged is a raw Subject, so any holder can push values into it as
 * well as subscribe. SetCurrentDifficulty sets the difficulty, and SetCompPresent pairs with the
 * CompPresent stream.
 */
using Program.Scripts.Domains.Quest;
using UniRx;

namespace UI.Scripts.Interfaces.Quest
{
    public interface IChapterInformationHeaderViewModel
    {
        int ChapterNumber { get; }
        string ChapterTitle { get; }
        int AchievementRate { get; }
        Difficulity CurrentDifficulty { get; }
        Subject<Difficulity> OnDifficulityChanged { get;  }
        IObservable<Program.Scripts.Domains.Present.PresentContent.PresentContent> CompPresent { get; }
        void SetCurrentDifficulty(Difficulity difficulity);
        bool IsOpenDifficultyNomal();
        bool IsOpenDifficultyHard();
        void SetCompPresent();
    }
}
