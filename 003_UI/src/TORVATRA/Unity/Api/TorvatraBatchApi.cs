/*
 * Acts as a factory for batch-level requests. Each method builds one preconfigured request bound
 * to this API (person, friends, payment, user text, ignore list, thumbnail or message) and returns
 * it unsent for the caller to execute. Requests read their path pieces from the Guid, Selector,
 * AppId and similar properties set here, so fixed tokens such as "@self", "@friends", "@all" and
 * "@app" choose what the server returns. This API reports AuthLegged 2 instead of the base 3.
 */
using System;
using System.Collections.Generic;

using TORVATRA.Unity;
using TORVATRA.Unity.Json;

namespace TORVATRA.Unity.Api
{
	/// <summary>
	/// バッチAPI(パーソナルファイル領域APIを除く)のリクエストを作り出すAPI。
	/// <br>ゲームプレイヤー、友達情報、支払い情報、ユーザテキスト、ゲーム外通知のテキスト、ビジネスロジック判定用のリクエストを作る。</br>
	/// </summary>
	[Obsolete("use TORVATRA.Unity.RestApiHelper instead.")]
	public class TorvatraBatchApi : TorvatraApi
	{
		/// <summary>
		/// Internal, so only code inside the assembly can create this API.
		/// </summary>
		internal TorvatraBatchApi() {
		}

		/// <summary>
		/// 指定された単一プレイヤーの情報を返すためのリクエストを作る。
		/// </summary>
		/// <param name="pid">プレイヤーID</param>
		/// <returns>TorvatraPeopleRequestインスタンス</returns>
		public TorvatraPeopleRequest RequestPerson(string pid) {
			// Uses the same request type as RequestFriends; only the selector differs, and "@self"
			// asks for the one player named by pid.
			return new TorvatraPeopleRequest(this) {
				Guid = pid,
				Selector = "@self",
			};
		}

		/// <summary>
		/// 指定された単一プレイヤーの友達情報を返すためのリクエストを作る。
		/// </summary>
		/// <param name="pid">プレイヤーID</param>
		/// <returns>TorvatraPeopleRequestインスタンス</returns>
		public TorvatraPeopleRequest RequestFriends(string pid) {
			return new TorvatraPeopleRequest(this) {
				Guid = pid,
				Selector = "@friends",
			};
		}

		/// <summary>
		/// ペイメントリクエストを作り出す。
		/// </summary>
		/// <param name="pid">プレイヤーID</param>
		/// <param name="paymentId">決済識別ID</param>
		/// <returns>TorvatraPaymentRequestインスタンス</returns>
		public TorvatraPaymentRequest RequestPayment(string pid, string paymentId) {
			// Method, Selector and AppId are fixed, so only pid and paymentId vary. The request
			// asks for that one payment under the "@app" token.
			return new TorvatraPaymentRequest(this) {
				Method = "GET",
				Guid = pid,
				Selector = "@self",
				AppId = "@app",
				PaymentId = paymentId,
			};
		}

		/// <summary>
		/// ユーザーテキストを取得するリクエストを作り出す。
		/// </summary>
		/// <param name="userTextId">ユーザーテキストID</param>
		/// <returns>TorvatraInspectionRequestインスタンス</returns>
		public TorvatraInspectionRequest RequestUserText(string userTextId) {
			return new TorvatraInspectionRequest(this) {
				Method = "GET",
				TextId = userTextId,
				AppId = "@app",
			};
		}

		/// <summary>
		/// 無視リストを取得するリクエストを作り出す。
		/// </summary>
		/// <param name="pid">プレイヤーID</param>
		/// <param name="startIndex">リストのスタートインデックス</param>
		/// <param name="count">リストの取得数</param>
		/// <returns>TorvatraIgnorelistRequestインスタンス</returns>
		public TorvatraIgnorelistRequest RequestIgnorelist(string pid, int startIndex, int count) {
			// Pages through the whole list. StartIndex and Count go into the request parameters,
			// while Pid stays null, so no target segment is added to the path.
			return new TorvatraIgnorelistRequest(this) {
				Method = "GET",
				Guid = pid,
				Selector = "@all",
				StartIndex = startIndex,
				Count = count,
			};
		}

		/// <summary>
		/// プレイヤーが無視をしているプレイヤーをチェックするリクエストを作り出す。
		/// </summary>
		/// <param name="pid">プレイヤーID</param>
		/// <param name="target">チェックするプレイヤーID</param>
		/// <returns>TorvatraIgnorelistRequestインスタンス</returns>
		public TorvatraIgnorelistRequest CheckIgnoredUserBy(string pid, string target) {
			// Uses the same ignorelist endpoint as RequestIgnorelist but appends target as the
			// last path segment instead of paging. StartIndex and Count stay unset and read as 0.
			return new TorvatraIgnorelistRequest(this) {
				Method = "GET",
				Guid = pid,
				Selector = "@all",
				Pid = target,
			};
		}

		/// <summary>
		/// プレイヤーのサムネイルを取得するリクエストを作り出す。
		/// </summary>
		/// <param name="pid">プレイヤーID</param>
		/// <param name="size">サイズ(Small, Normal, Large)</param>
		/// <param name="isAdjustVga">VGAに合わせるかどうか</param>
		/// <returns>TorvatraThumbnailRequestインスタンス</returns>
		public TorvatraThumbnailRequest RequestThumbnail(string pid, ThumbnailSize size, bool isAdjustVga) {
			var request = new TorvatraThumbnailRequest(this) {
				AppId = "@app"
			};
			// Pid is a collection on the thumbnail request, and this method puts exactly one id
			// into it.
			request.Pid.Add(pid);
			request.Size = size;
			request.IsAdjustVga = isAdjustVga;
			return request;
		}

		/// <summary>
		/// プレイヤーのゲーム内にメッセージを送信するリクエストを作り出す。
		/// </summary>
		/// <param name="title">ゲーム内に送信するメッセージのタイトル</param>
		/// <param name="body">ゲーム内に送信するメッセージの本文</param>
		/// <param name="recipients">送信先リスト</param>
		/// <param name="urls">URLの配列</param>
		/// <returns>TorvatraMessageRequestインスタンス</returns>
		public TorvatraMessageRequest PostMessage(string title, string body, List<string> recipients, List<TorvatraUrl> urls) {
			// The caller's recipients and urls lists are stored by reference, so changing them
			// before the JSON is built changes what goes out.
			var request = new TorvatraMessageRequest(this) {Method = "POST"};
			var message = new TorvatraMessage();
			message.Body = body;
			message.Title = title;
			message.Recipients = recipients;
			message.Urls = urls;
			request.Message = message;
			return request;
		}

		/// <summary>
		/// Batch access reports level 2 instead of the base 3.
		/// </summary>
		public override int AuthLegged { get { return 2; } }
	}
}
