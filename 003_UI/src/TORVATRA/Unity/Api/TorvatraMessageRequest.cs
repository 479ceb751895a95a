/*
 * Posts one TorvatraMessage as JSON to the messages endpoint for the chosen user and collection,
 * and wraps the reply in TorvatraMessageResponse.
 */
using System;

using TORVATRA.Unity;
using TORVATRA.Unity.Json;

namespace TORVATRA.Unity.Api
{
	/// <summary>
	/// Dmmメッセージリクエスト
	/// </summary>
	[Obsolete("use TORVATRA.Unity.RestApiHelper instead.")]
	public class TorvatraMessageRequest : TorvatraRequest<TorvatraMessageResponse> {
		public TorvatraMessageRequest(TorvatraApi api) : base(api) {
			this.Guid = "@me";
			this.MessageCollectionId = "@outbox";
		}

		/// <summary>取得する人物の単複指定</summary>
		public string Guid { get; set; }
		/// <summary>メッセージコレクション選子</summary>
		public string MessageCollectionId { get; set; }
		public TorvatraMessage Message { get; set; }

		protected override void BuildEndpoint(UriBuilder uri) {
			NetUtility.AppendEncodedPath(uri, "messages");
			NetUtility.AppendEncodedPath(uri, Guid);
			NetUtility.AppendEncodedPath(uri, MessageCollectionId);
		}

		/// <summary>
		/// With no Message the body is null. Otherwise the message is converted through Compat each
		/// time this runs, so later edits to Message are included.
		/// </summary>
		protected override string GetJson() {
			return (Message == null)
				? null
				: JsonMapper.ToJson(Message.Compat());
		}

		protected override TorvatraMessageResponse GetTorvatraResponse(RawResult response) {
			return new TorvatraMessageResponse(this, response);
		}
	}
}
