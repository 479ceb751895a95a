using UnityEngine.Networking;

namespace UniRx.JsonWebRequest
{
    /// <summary>
    /// Runs a UnityWebRequest with a JSON body as a stream, with the same rules as the protobuf
    /// one: sent on subscribe, the finished request emitted once, a failure ends the stream with
    /// UnityWebRequestErrorException, and disposing aborts.
    /// </summary>
    public static class ObservableJsonWebRequest
    {
        public static IObservable<UnityWebRequest> ToRequestObservable(this UnityWebRequest request)
        {
            return ProtobufWebRequest.ObservableProtobufWebRequest.ToRequestObservable(request);
        }
    }
}
