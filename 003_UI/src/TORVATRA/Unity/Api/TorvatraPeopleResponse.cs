/*
 * Reads a people result into paging numbers and a read-only list of TorvatraPerson, built from the
 * JSON "entry" only when the status is a success.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using UnityEngine;

namespace TORVATRA.Unity.Api
{
    [Obsolete("use TORVATRA.Unity.RestApiHelper instead.")]
    public class TorvatraPeopleResponse : TorvatraResponse
    {
        public TorvatraPeopleResponse(ITorvatraRequest sourceRequest, RawResult response)
            : base(sourceRequest, response)
        {
        }

        public int TotalResults { get; private set; }
        public int ItemsPerPage { get; private set; }
        public ReadOnlyCollection<TorvatraPerson> Persons { get; private set; }

        protected override void LoadJson(RawResult response)
        {
            if (IsSuccess)
            {
                var entry = LoadEntry<Person>(response);
                // A missing totalResults or itemsPerPage reads as 0; on a failed status both keep
                // their default 0 too.
                this.TotalResults = entry.totalResults ?? 0;
                this.ItemsPerPage = entry.itemsPerPage?? 0;

                if (entry.GetEntry() != null)
                {
                    this.Persons = new ReadOnlyCollection<TorvatraPerson>(entry.GetEntry().Select(x => (TorvatraPerson)x).ToList());
                }
                else
                {
                    this.Persons = new ReadOnlyCollection<TorvatraPerson>(new TorvatraPerson[0]);
                }
            }
            else
            {
                // Persons is an empty list rather than null on failure, so callers can iterate
                // without checking IsSuccess.
                this.Persons = new ReadOnlyCollection<TorvatraPerson>(new TorvatraPerson[0]);
            }
        }
    }
}
