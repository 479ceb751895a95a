/*
 * ReceiveDistributions takes no input, and its stream carries only Unit, no data.
 */
using System;
using UniRx;

namespace Program.Scripts.Infrastructures.Http.Present
{
    public interface IDistributionHttp
    {
        IObservable<Unit> ReceiveDistributions();
    }
}
