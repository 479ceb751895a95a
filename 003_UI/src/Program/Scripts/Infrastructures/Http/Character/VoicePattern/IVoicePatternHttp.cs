/*
 * Single GetList call returning a UniRx observable list of VoicePattern values from the Character
 * domain.
 */
using UniRx;
using System.Collections.Generic;
using Program.Scripts.Domains.Character.VoicePattern;

namespace Program.Scripts.Infrastructures.Http.Character.VoicePattern
{
    public interface IVoicePatternHttp
    {
        IObservable<List<Domains.Character.VoicePattern.VoicePattern>> GetList();
    }
}
