/*
 * Test component that sends one GET request with bearer-token headers to the configured URL on
 * Start and logs the outcome. The request runs as a UniRx observable built from a coroutine.
 * FetchProtobuf copies the request into a fresh UnityWebRequest, and Fetch sets headers and sends
 * it. The status is then checked, and any response text goes to a shared static subject that Start
 * logs. CheckRedex tests a URL against fixed path patterns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using DG.Tweening;
using ProtoBuf;
using UniRx;
using UnityEngine;
using UnityEngine.Networking;
using Vexe.Runtime.Types;
using Program.Scripts.Exceptions;
using Program.Scripts.Extensions;

namespace DebugScenes.TellMeDomainTest
{
	public class TestApiCliant : BaseBehaviour
	{
		/// <summary>
		/// Static, so every instance feeds and reads the same stream. Each instance's logging
		/// subscription ends with that instance through AddTo.
		/// </summary>
		private static readonly Subject<string> _subject = new Subject<string> ();
		private static int _timeOut = 10;
		private int _retryTimes = 3;
		public string URL;
		public string AuthToken;

		/// <summary>
		/// Regex.IsMatch searches anywhere in the URL and [\\d] matches a single digit, so
		/// "/battles/12/continue" already matches the first pattern.
		/// </summary>
		private readonly string[] reConnetEndPointPattern = new string[] {
			"/battles/[\\d]", 
			"/battles/[\\d]/continue", 
			"/matches/[\\d]"
		};

		[Show]
		private void CheckRedex (string url)
		{
			// Logs only true or false for whether any pattern matched.
			bool redexCheck = reConnetEndPointPattern.Any (x => Regex.IsMatch (url, x));
			Debug.Log (redexCheck);
		}

		// Use this for initialization
		void Start ()
		{
			_subject.Subscribe (Debug.Log).AddTo (this);
			var header = new Dictionary<string, string> () {
				{ "Content-Type", "appliaction/octet-stream" },
				{ "Authorization", "Bearer " + AuthToken }
			};
			// Delays of 1, 2 and 4 seconds are handed to WithRetry, which wraps the single request
			// observable.
			var retrySequense = new TimeSpan[]{ TimeSpan.FromSeconds (1), TimeSpan.FromSeconds (2), TimeSpan.FromSeconds (4) };
			var request = UnityWebRequest.Get (URL);
			MakeTestRequest (request, header).WithRetry (retrySequense).Subscribe (_ => {
				Debug.Log ("Success");
			}, Debug.LogException).AddTo (this);

		}

		private static IObservable<List<IExtensible>> MakeTestRequest (UnityWebRequest request, Dictionary<string, string> header)
		{
			return GetAndGetProtobufs (request, header);
		}

		private static IObservable<List<IExtensible>> GetAndGetProtobufs (UnityWebRequest request, IDictionary<string, string> headers = null, IProgress<float> progress = null)
		{
			// The coroutine gets the observer and a cancellation token, so disposing the
			// subscription cancels the fetch.
			return Observable.FromCoroutine<List<IExtensible>> ((observer, cancellation)
				=> FetchProtobuf (request, headers, observer, progress, cancellation));
		}

		private static IEnumerator FetchProtobuf (UnityWebRequest origin,
		                                          IDictionary<string, string> headers,
		                                          IObserver<List<IExtensible>> observer,
		                                          IProgress<float> reportProgress,
		                                          CancellationToken cancel)
		{
			// リクエストはレスポンスに内容が乗ってしまうので、新たに作り直す
			var download = new DownloadHandlerBuffer ();
			UploadHandlerRaw upload = null;
			// Only the body bytes are copied. With no upload handler, the copy is sent without a
			// body.
			if (origin.uploadHandler != null) {
				upload = new UploadHandlerRaw (origin.uploadHandler.data);
			}
			using (var request = new UnityWebRequest (origin.url, origin.method, download, upload)) {
				// Fetch
				yield return Fetch (request, headers, observer, reportProgress, cancel);
				// A cancelled run ends silently, with neither OnNext nor OnError.
				if (cancel.IsCancellationRequested) {
					yield break;
				}

				var responseCode = request.responseCode.ToString ();

				Debug.Log ("url:" + request.url);

				if (HasError (request, responseCode)) {
					observer.OnError (new UnityWebRequestErrorException (request));
					yield break;
				}

				if (request.downloadHandler != null && !string.IsNullOrEmpty (request.downloadHandler.text)) {
					// Only non-empty bodies reach the subject, and so the log set up in Start.
					_subject.OnNext (request.downloadHandler.text);
				}

				var ret = new List<IExtensible> ();

				observer.OnNext (ret);
				observer.OnCompleted ();
			}
		}

		private static IEnumerator Fetch<T> (UnityWebRequest request,
		                                     IDictionary<string, string> headers,
		                                     IObserver<T> observer,
		                                     IProgress<float> reportProgress,
		                                     CancellationToken cancel)
		{
			// Headers go onto the copied request, not the one handed to GetAndGetProtobufs.
			if (headers != null) {
				foreach (var header in headers) {
					request.SetRequestHeader (header.Key, header.Value);
				}
			}

			// With a progress sink, the send is polled once per frame until it is done or
			// cancelled, reporting progress each frame. An exception from the sink becomes OnError
			// and stops the fetch. Without a sink, the coroutine simply waits on the send.
			if (reportProgress != null) {
				var operation = request.SendWebRequest ();
				while (!operation.isDone && !cancel.IsCancellationRequested) {
					try {
						reportProgress.Report (operation.progress);
					} catch (Exception ex) {
						observer.OnError (ex);
						yield break;
					}
					yield return null;
				}
			} else {
				yield return request.SendWebRequest ();
			}

			if (cancel.IsCancellationRequested) {
				yield break;
			}

			// After the send finishes, a final download progress value is reported unless the run
			// was cancelled.
			if (reportProgress != null) {
				try {
					reportProgress.Report (request.downloadProgress);
				} catch (Exception ex) {
					observer.OnError (ex);
					yield break;
				}
			}
		}

		/// <summary>
		/// Example: a 404 or 503 gives a code string starting with 4 or 5 and counts as an error,
		/// as does any non-empty error text. A 200 with no error text passes.
		/// </summary>
		private static bool HasError (UnityWebRequest request, string responseCode)
		{
			return !string.IsNullOrEmpty (request.error)
                || responseCode.StartsWith ("4")
                || responseCode.StartsWith ("5");
		}
	}
}
