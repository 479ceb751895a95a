/*
 * Turns an inspection reply into a read-only list of TorvatraUserText by converting each parsed
 * UserText entry. UserTexts is set to an empty collection when the request failed or the reply
 * carried no entries, so it is not null once LoadJson has run.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

using TORVATRA.Unity.Json;

namespace TORVATRA.Unity.Api
{
    /// <summary>
    /// Dmm調査レスポンス
    /// </summary>
    [System.Obsolete("use TORVATRA.Unity.RestApiHelper instead.")]
    public class TorvatraInspectionResponse : TorvatraResponse
    {
        public TorvatraInspectionResponse(TorvatraInspectionRequest request, RawResult response)
            : base(request, response)
        {
        }

        /// <summary>
        /// TorvatraUserTextを格納したReadOnlyCollection
        /// </summary>
        public ReadOnlyCollection<TorvatraUserText> UserTexts { get; private set; }

        /// <summary>
        /// LoadJson
        /// </summary>
        /// <param name="response"></param>
        protected override void LoadJson(RawResult response)
        {
            if (this.IsSuccess)
            {
                // LoadEntry parses the body as a container of UserText entries. GetEntry may be
                // null, which is handled below with an empty list.
                var e = TorvatraResponse.LoadEntry<UserText>(response);
                if (e.GetEntry() != null)
                {
                    // Each entry uses an implicit conversion from UserText to TorvatraUserText.
                    this.UserTexts = new ReadOnlyCollection<TorvatraUserText>(e.GetEntry().Select(x => (TorvatraUserText)x).ToList());
                }
                else
                {
                    this.UserTexts = new ReadOnlyCollection<TorvatraUserText>(new TorvatraUserText[0]);
                }
            }
            else
            {
                // A failed request yields the same empty collection as an empty success, so
                // callers check IsSuccess to tell them apart.
                this.UserTexts = new ReadOnlyCollection<TorvatraUserText>(new TorvatraUserText[0]);
            }
        }
    }
}
