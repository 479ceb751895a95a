/*
 * Builds a request to the activities endpoint that carries one TorvatraActivity as its JSON body,
 * and wraps the raw reply in a TorvatraActivityResponse.
 */
using System;

using TORVATRA.Unity;
using TORVATRA.Unity.Json;

namespace TORVATRA.Unity.Api
{
	/// <summary>
	/// Dmm活動リクエスト
	/// <br>指定されているプレイヤーが標準設定でシェアする動作に使用される。</br>
	/// <br>リッチコネクトAPIリクエストの@activities.postで使用できる。</br>
	/// <br></br>
	/// <seealso cref="TorvatraActivity"/>
	/// </summary>
	[Obsolete("use TORVATRA.Unity.RestApiHelper instead.")]
	public class TorvatraActivityRequest : TorvatraRequest<TorvatraActivityResponse> {
		/// <summary>
		/// Only Guid and Selector get defaults, and callers may overwrite them before sending;
		/// AppId starts null.
		/// </summary>
		public TorvatraActivityRequest(TorvatraApi api) : base(api) {
			this.Guid = "@me";
			this.Selector = "@self";
		}

		/// <summary>Coreに登録するユーザのスコープ</summary>
		public string Guid { get; set; }
		/// <summary>取得するユーザのデータ選択子</summary>
		public string Selector { get; set; }
		/// <summary>アプリケーションのID</summary>
		public string AppId { get; set; }

		/// <summary>TorvatraActivityインスタンス</summary>
		public TorvatraActivity Activity { get; set; }

		protected override void BuildEndpoint(UriBuilder uri) {
			NetUtility.AppendEncodedPath(uri, "activities");
			NetUtility.AppendEncodedPath(uri, Guid);
			NetUtility.AppendEncodedPath(uri, Selector);
			if (AppId != null) {
				NetUtility.AppendEncodedPath(uri, AppId);
			}
		}

		/// <summary>
		/// Without an Activity the body is null; otherwise the JSON comes from Compat each time
		/// this runs, so later edits to Activity are included.
		/// </summary>
		protected override string GetJson() {
			return (Activity == null)
				? null
				: JsonMapper.ToJson(Activity.Compat());
		}

		protected override TorvatraActivityResponse GetTorvatraResponse(RawResult response) {
			return new TorvatraActivityResponse(this, response);
		}
	}
}
