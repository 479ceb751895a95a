/*
 * Reads an ignore-list reply into paging totals and a read-only list of TorvatraIgnorelistItem.
 * LoadJson fills Ignorelist with an empty collection when the request failed or the reply has no
 * entries, so it is never null after loading.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

using TORVATRA.Unity.Json;

namespace TORVATRA.Unity.Api
{
    /// <summary>
    /// Dmm無視リストレスポンス
    /// </summary>
    [System.Obsolete("use TORVATRA.Unity.RestApiHelper instead.")]
    public class TorvatraIgnorelistResponse : TorvatraResponse
    {
        public TorvatraIgnorelistResponse(TorvatraIgnorelistRequest request, RawResult response)
            : base(request, response)
        {
        }

        /// <summary>
        /// Stays 0 when the request failed or the reply omits totalResults; ItemsPerPage behaves
        /// the same way.
        /// </summary>
        public int TotalResults { get; private set; }

        public int ItemsPerPage { get; private set; }

        /// <summary>
        /// TorvatraIgnorelistItemを格納したReadOnlyCollection
        /// </summary>
        public ReadOnlyCollection<TorvatraIgnorelistItem> Ignorelist { get; private set; }

        /// <summary>
        /// LoadJson
        /// </summary>
        /// <param name="response"></param>
        protected override void LoadJson(RawResult response)
        {
            if (this.IsSuccess)
            {
                // LoadEntry parses the body into a container of Ignorelist entries plus the
                // nullable paging counts read below.
                var e = TorvatraResponse.LoadEntry<Ignorelist>(response);
                // For example, a reply with totalResults 5 and no entry array gives TotalResults 5
                // and an empty Ignorelist.
                this.TotalResults = e.totalResults ?? 0;
                this.ItemsPerPage = e.itemsPerPage ?? 0;
                if (e.GetEntry() != null)
                {
                    // Each entry goes through the implicit conversion to TorvatraIgnorelistItem.
                    this.Ignorelist = new ReadOnlyCollection<TorvatraIgnorelistItem>(e.GetEntry().Select(x => (TorvatraIgnorelistItem)x).ToList());
                }
                else
                {
                    this.Ignorelist = new ReadOnlyCollection<TorvatraIgnorelistItem>(new TorvatraIgnorelistItem[0]);
                }
            }
            else
            {
                this.Ignorelist = new ReadOnlyCollection<TorvatraIgnorelistItem>(new TorvatraIgnorelistItem[0]);
            }
        }
    }
}
