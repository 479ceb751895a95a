/*
 * Turns a thumbnail call's raw result into a read-only list of TorvatraThumbnail, converting each
 * Thumbnail entry through the implicit operator on success.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace TORVATRA.Unity.Api
{
    [Obsolete("use TORVATRA.Unity.RestApiHelper instead.")]
    public class TorvatraThumbnailResponse : TorvatraResponse
    {
        public TorvatraThumbnailResponse(TorvatraThumbnailRequest request, RawResult response)
            : base(request, response)
        {
        }

        public ReadOnlyCollection<TorvatraThumbnail> Thumbnails { get; private set; }

        protected override void LoadJson(RawResult response)
        {
            if (IsSuccess)
            {
                var entry = LoadEntry<Thumbnail>(response);
                if (entry.GetEntry() != null)
                {
                    this.Thumbnails = new ReadOnlyCollection<TorvatraThumbnail>(entry.GetEntry().Select(x => (TorvatraThumbnail)x).ToList());
                }
                else
                {
                    this.Thumbnails = new ReadOnlyCollection<TorvatraThumbnail>(new TorvatraThumbnail[0]);
                }
            }
            else
            {
                // Both a failed status and a missing entry leave Thumbnails as an empty list,
                // never null.
                this.Thumbnails = new ReadOnlyCollection<TorvatraThumbnail>(new TorvatraThumbnail[0]);
            }
        }
    }
}
