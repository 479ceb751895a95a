/*
 * Turns a piece of user text into a text ID from the platform's text inspection service. Stamps
 * skip the service and get an empty ID. An offline device fails at once with
 * NetworkUnavailableException. The two TORVATRA platforms post the text and read the ID from the
 * first result entry.
 */
using TORVATRA.Unity;
using Program.Scripts.Exceptions;
using UniRx;
using UnityEngine;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Components.Inspection
{
    public static class InspectionComponent
    {
        public static IObservable<string> GetTextID(string text, bool isStamp)
        {
            if (isStamp)
                return Observable.Return(string.Empty);
            if (Application.internetReachability == NetworkReachability.NotReachable)
                return Observable.Throw<string>(new NetworkUnavailableException()); 

            IObservable<string> observable;
            
            switch (ConfigProvider.Platform.GetPlatformType())
            {
                case PlatformType.TORVATRAWeb:
                    observable = RestApiHelper.Request.PostInspection(text).Select(result => result.GetFirstEntry().textId);
                    break;
                case PlatformType.TORVATRANative:
                    observable = RestApiHelper.Request.PostInspection(text).Select(result =>
                    {
                        var data = result.GetFirstEntry();
                        // Same as the web case, but logs every field of the entry before returning
                        // its ID.
                        Debug.Log($"GetTextID posttext {text}\n" +
                            $"textId : {data.textId}\n" +
                            $"appId : {data.appId},\n" +
                            $"authorId : {data.authorId},\n" +
                            $"ownerId : {data.ownerId},\n" +
                            $"data : {data.data},\n" +
                            $"status : {data.status},\n" +
                            $"ctime : {data.ctime.ToString()},\n" +
                            $"mtime : {data.mtime.ToString()}");
                    
                        return data.textId;
                    });
                    break;
                // Platforms other than the two TORVATRA types have no screening, so they get an empty
                // ID.
                default:
                    observable = Observable.Return(string.Empty);
                    break;
            }
                
            // The early returns above skip this chain. Any error here, including the 15-second
            // timeout, is replaced with NetworkUnavailableException, and First keeps only the
            // first ID. An empty sequence fails inside First, which comes after the Catch, so that
            // error passes through unchanged.
            return observable
                    .Timeout(System.TimeSpan.FromSeconds(15))
                    .Catch((System.Exception ex) => Observable.Throw<string>(new NetworkUnavailableException()))
                    .First();
        }
    }
}
