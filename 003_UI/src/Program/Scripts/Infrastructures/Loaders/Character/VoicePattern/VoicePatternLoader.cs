/*
 * Holds voice patterns in a ReactiveProperty that starts as an empty list. GetList returns that
 * property, so subscribers receive the current list at once and each later replacement.
 * RefreshList fetches from IVoicePatternHttp and pushes the result into the property.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Character.VoicePattern;
using Program.Scripts.Infrastructures.Http.Character.VoicePattern;
using UniRx;

namespace Program.Scripts.Infrastructures.Loaders.Character.VoicePattern
{
    public class VoicePatternLoader
    {
        private readonly IVoicePatternHttp _http;
        private readonly ReactiveProperty<List<Domains.Character.VoicePattern.VoicePattern>> _voicePatternList;

        public VoicePatternLoader(IVoicePatternHttp http)
        {
            this._http = http;
            this._voicePatternList = new ReactiveProperty<List<Domains.Character.VoicePattern.VoicePattern>>(new List<Domains.Character.VoicePattern.VoicePattern>());
        }

        public IObservable<List<Domains.Character.VoicePattern.VoicePattern>> GetList()
        {
            return this._voicePatternList;
        }

        public IObservable<Unit> RefreshList()
        {
            // Nothing is fetched until the returned observable is subscribed. First keeps a single
            // response, and AsUnitObservable hides the list from the caller, who reads it through
            // GetList instead.
            return this._http.GetList().First().Do(voicePatternList => this._voicePatternList.Value = voicePatternList).AsUnitObservable();
        }
    }
}
