/*
 * Presents one entry point for present data. Reads go to an IPresentContext and receipt actions go
 * to an IPresentCommand. The Instance property lazily wires Context.Instance and
 * PresentCommand.Instance on first access. The public constructor lets other implementations be
 * supplied. Every method returns the underlying observable unchanged, so caching and request
 * timing belong to the context or command.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Program.Scripts.Domains.Present;
using Program.Scripts.Domains.MyData.Present;
using Program.Scripts.Domains.SummonTicket;
using Program.Scripts.Domains.Commands.Present;
using Program.Scripts.Domains.Present.ReceivedHistory;
using UniRx;


namespace Program.Scripts.Components.Present
{
    public class PresentComponent
    {
        private static PresentComponent _instance;
        private IPresentContext _context;
        private IPresentCommand _command;

        public PresentComponent(
            IPresentContext context,
            IPresentCommand command)
        {
            this._context = context;
            this._command = command;
        }

        public static PresentComponent Instance
        {
            get
            {
                // The ?? creates the instance only when none exists, so every later access returns
                // the same context and command pair.
                return _instance ?? (_instance = new PresentComponent(Context.Instance, PresentCommand.Instance));
            }
        }

        /// <summary>
        ///プレゼント情報を取得する
        /// </summary>
        /// <returns>プレゼント情報一覧</returns>
        public IObservable<List<Domains.Present.Present>> GetPresentList()
        {
            return _context.GetPresentList();
        }
        
        /// <summary>
        ///キャッシュを削除して、プレゼント情報を取得する
        /// </summary>
        /// <returns>プレゼント情報一覧</returns>
        public IObservable<List<Domains.Present.Present>> GetPresentListNoCache()
        {
            // The context method name says the cache is skipped for this fetch, unlike
            // GetPresentList above.
            return this._context.GetPresentListNoCache();
        }

        /// <summary>
        ///プレゼントから召喚チケットを抽出し返す
        /// </summary>
        /// <returns>召喚チケット</returns>
        public IObservable<List<Domains.SummonTicket.SummonTicket>> GetSummonTicketList()
        {
            // Summon tickets come from the same present context rather than a separate repository.
            return _context.GetSummonTicketList();
        }

        /// <summary>
        /// 受取済みプレゼント情報を取得する
        /// </summary>
        /// <returns>受取済みプレゼント情報</returns>
        public IObservable<List<ReceivedHistory>> GetReceivedHistoryList()
        {
            return _context.GetReceivedHistoryList();
        }

        /// <summary>
        /// 受け取り済みプレゼント情報をリフレッシュして取得する
        /// </summary>
        /// <returns>受取済みプレゼント情報</returns>
        public IObservable<List<ReceivedHistory>> RefreshReceivedHistoryList()
        {
            // The cache is cleared immediately when this method is called, not when the result is
            // subscribed to. The clear must come before the fetch so that the fetch cannot return
            // stale history.
            _context.ClearReceivedHistoryCache();
            return _context.GetReceivedHistoryList();
        }
        
        /// <summary>
        ///プレゼントを受け取る
        /// </summary>
        /// <returns>受け取りプレゼント結果</returns>
        public IObservable<ReceivePresentResult> Receive(IPresent[] presents)
        {
            // The array is passed as given, so empty or null input is handled, or rejected, by the
            // command.
            return _command.Receive(presents);
        }

        /// <summary>
        /// 配布プレゼントを受け取る。
        /// </summary>
        public IObservable<Unit> ReceiveDistributions()
        {
            // Unlike Receive, this takes no presents and emits only Unit on completion, with no
            // result object.
            return _command.ReceiveDistributions();
        }
    }
}
