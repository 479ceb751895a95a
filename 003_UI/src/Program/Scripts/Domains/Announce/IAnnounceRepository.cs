using System.Collections.Generic;
using UniRx;

namespace Program.Scripts.Domains.Announce
{
    /// <summary>
    /// 告知リポジトリインターフェース
    /// </summary>
    public interface IAnnounceRepository
    {
        /// <summary>
        /// お知らせ通知のパラメーターを取得するObservable
        /// </summary>
        IObservable<InformationParameter> GetInformationParameter();
        /// <summary>
        /// お知らせ一覧を取得するObservable
        /// </summary>
        IObservable<List<Announce>> GetList();
        /// <summary>
        /// お知らせ詳細を取得するObservable
        /// </summary>
        /// <param name="announceID">お知らせ詳細を取得する告知のないID</param>
        IObservable<AnnounceDetail> GetDetail(int announceID);
        /// <summary>
        /// お知らせを見たことにするObservable
        /// </summary>
        /// <param name="announceID">既読とするお知らせのID</param>
        IObservable<Unit> See(int announceID);
    }
}
