/*
 * One guild member card: game-user ID, icon, post, name, rank, last login as both a DateTime and a
 * TimeSpan stream, and a tap.
 */
using System;
using Program.Scripts.Domains.GameUser;
using UI.Scripts.UIEnum;

namespace UI.Scripts.Interfaces.Guild
{
    public interface IGuildCardUserDataViewModel
    {
        ID GameUserID { get; }
        string IconResourceID { get; }
        GuildPost Post { get; }
        string Name { get; }
        int Rank { get; }
        /// <summary>
        /// Written as UniRx.IObservable because only System is imported in this file.
        /// </summary>
        UniRx.IObservable<TimeSpan> LastLoginTimeSpan { get; }
        DateTime LastLoginTime { get; }
        void OnClick();
        
    }
}
