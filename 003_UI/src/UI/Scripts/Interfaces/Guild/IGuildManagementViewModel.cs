/*
 * Backs the guild management page. It exposes the guild, its icon list and its join-request
 * entries, and has buttons for profile edit, sub-master change, master delegation, dissolution,
 * icon setting and the info office. Dissolution success and marking icons as read reach the view
 * through streams.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Guild;
using Program.Scripts.Domains.Guild.GuildIcon;
using Program.Scripts.Domains.Guild.GuildJoinRequest;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.Interfaces.Guild
{
    public interface IGuildManagementViewModel
    {
        GuildPost Post { get; }
        IGuild Guild { get; }
        GuildIconList GuildIconList { get; }
        /// <summary>
        /// A mutable List, which UpdateEntryList takes a fresh copy of.
        /// </summary>
        List<EntryInfoOfGameUser> GuildEntryList { get; }
        bool HasNewGuildIcon { get; }
        /// <summary>
        /// A stream, so a waiting-request mark can follow changes instead of being read once.
        /// </summary>
        IObservable<bool> HasJoinRequest { get; }
        void OnClickProfileEditButton();
        void OnClickSubMasterChangeButton();
        void OnClickMasterDelegationButton();
        void OnClickDisolutedButton();
        /// <summary>
        /// Result stream of the dissolution started by OnClickDisolutedButton.
        /// </summary>
        IObservable<Unit> ShowSuccessDisolutedPopup { get; }
        IObservable<Unit> MarkGuildIconAsReadAsObservable { get; }
        /// <summary> 申請リスト更新 </summary>
        void UpdateEntryList(List<EntryInfoOfGameUser> entryList);
        void OnClickGuildInfoOffice();
        void OnClickIconSetButton();
        /// <summary> FooterApp有効化してマイギルドページに戻る </summary>
        void OnCloseButton();
    }
}
