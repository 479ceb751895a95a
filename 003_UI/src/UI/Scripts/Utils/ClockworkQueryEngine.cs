/*
 * Watches web requests pushed to ClockworkResultQueue and reports the X-Clockwork-Id each one
 * carries. Responses below status 400 get one Debug line; for the rest it fetches the Clockwork
 * record from the same host, parses it from JSON into ClockworkData and logs one error joining the
 * request summary, its log messages and its database queries.
 */
using System;
using System.Linq;
using Program.Scripts.Exceptions;
using UI.Scripts.Utils.Clockwork;
using UniRx;
using UnityEngine;
using UnityEngine.Networking;
using UniRx.ProtobufWebRequest;

namespace UI.Scripts.Utils
{
	public class ClockworkQueryEngine : MonoBehaviour
	{
		private const string CLOCKWORK_URL_FORMAT = "{0}://{1}/__clockwork/{2}";
		private const string CLOCKWORK_HEADER_NAME = "X-Clockwork-Id";

		private void Start()
		{
			Program.Scripts.Utils.ClockworkResultQueue.Instance.OnNew.Subscribe(QueryClockworkLog).AddTo(this);
		}

		private static void QueryClockworkLog(UnityWebRequest request)
		{
			var clockworkId = request.GetResponseHeader(CLOCKWORK_HEADER_NAME);

			if (string.IsNullOrEmpty(clockworkId)) return;

			var url = new Uri(request.url);

			if (request.responseCode < 400)
			{
				Debug.LogFormat("[Clockwork] {0} {1} (status: {2}) → ID: {3}", request.method, url.LocalPath, request.responseCode, clockworkId);
				return;
			}

			// Scheme and authority come from the original request, so the record is read from the
			// same host and port under /__clockwork/ followed by the ID.
			var clockworkUrl = string.Format(CLOCKWORK_URL_FORMAT, url.Scheme, url.Authority, clockworkId);
			ObservableProtobufWebRequest.Get(clockworkUrl, null, null).Subscribe(WriteOperationLog, ex =>
			{
				var webError = ex as UnityWebRequestErrorException;
				// Web errors are logged as errors with status, URL and body; any other exception
				// only as a plain log.
				if (webError == null)
				{
					Debug.Log("[Clockwork] Error:" + ex.Message);
				}
				else
				{
					Debug.LogErrorFormat("[Clockwork] WebError: {0}[{1}]\nurl = {2}\n{3}", webError.RawErrorMessage, webError.StatusCode, clockworkUrl, webError.Text);
				}
			});

		}

		private static void WriteOperationLog(string response)
		{
			var data = JsonUtility.FromJson<ClockworkData>(response);

			var logBase = GenerateLogBase(data);
			var log = GenerateLog(data);
			var dbQuery = GenerateDatabaseQuery(data);

			Debug.LogError(logBase + log + dbQuery);
		}

		private static string GenerateLog(ClockworkData res)
		{
			// A missing log list yields an empty string; otherwise each message ends in a newline.
			var logText = res.log != null
				? res.log.Aggregate(string.Empty, (acc, log) =>
				{
					acc += log.message + "\n";
					return acc;
				})
				: string.Empty;

			return logText;
		}

		private static string GenerateDatabaseQuery(ClockworkData res)
		{
			var queryText = "DBクエリ情報:\n";
			queryText += res.databaseQueries != null
				? res.databaseQueries.Aggregate(string.Empty, (acc, query) =>
				{
					acc += query.query + "\n";
					return acc;
				})
				: string.Empty;

			return queryText;
		}

		private static string GenerateLogBase(ClockworkData res)
		{
			var log = "[Clockwork] エラー情報: " + res.method + " " + res.uri + " "
			          + "(status:"+ res.responseStatus + ") → ID: " + res.id + "\n";
			return log;
		}
	}
}
