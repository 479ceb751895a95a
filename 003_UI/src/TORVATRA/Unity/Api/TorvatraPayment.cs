/*
 * Describes one payment (ids, status, URLs, items and two timestamps) and converts it both ways
 * with the JSON-layer Payment type. The timestamps carry a TypeConverter attribute naming
 * TorvatraDateTimeConverter, for code that looks converters up through TypeDescriptor.
 * OpenTransactionDialog shows TransactionUrl on the payment page of the web view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using TORVATRA.Unity.Json;

namespace TORVATRA.Unity.Api {
	/// <summary>
	/// Dmm決済クラス
	/// </summary>
	[Serializable]
	[System.Obsolete("use TORVATRA.Unity.RestApiHelper instead.")]
	public class TorvatraPayment {
		public TorvatraPayment() {
			// Starts with an empty item list that Compat can project. If a caller sets
			// PaymentItems to null, Compat throws ArgumentNullException from Select.
			this.PaymentItems = new List<TorvatraPaymentItem>();
		}

		///<summary>支払い識別ID</summary>
		public string PaymentId { get; set;}
		///<summary>支払い要求したアプリID</summary>
		public string AppId { get; set;}
		///<summary>人物ID</summary>
		public string UserId { get; set;}
		///<summary>支払い状態(ステータス) <see cref="TORVATRA.Unity.Api.PaymentStatus"/></summary>
		public PaymentStatus Status { get; set;}
		///<summary>GadgetのonPaymentで指定したコールバック用URL</summary>
		public string CallbackUrl { get; set;}
		///<summary>GadgetのonPaymentで指定した完了後に戻る画面のURL</summary>
		public string FinishPageUrl { get; set;}
		///<summary>決済用画面のURL</summary>
		public string TransactionUrl { get; set;}
		///<summary>支払い時のメッセージ</summary>
		public string Message { get; set;}
		///<summary>支払い商品のリスト <see cref="TorvatraPaymentItem"/></summary>
		public IList<TorvatraPaymentItem> PaymentItems { get; set;}
		///<summary>支払いの要求日時</summary>
		[TypeConverter(typeof(TorvatraDateTimeConverter))]
		public DateTime? OrderedTime { get; set;}
		///<summary>支払いの実行日時</summary>
		[TypeConverter(typeof(TorvatraDateTimeConverter))]
		public DateTime? ExecutedTime { get; set;}

		/// <summary>
		/// 決済用画面(WebView)を開き、デフォルトのブラウザにTransactionUrlをロードさせる。
		/// WebView用のHTMLから呼ばれると乱数文字列のredirectUrlがTransactionUrlにパラメータとしてセットされる。
		/// </summary>
		public void OpenTransactionDialog() {
			// A null or empty TransactionUrl throws InvalidOperationException before any web view
			// opens.
			if (string.IsNullOrEmpty(TransactionUrl)) {
				throw new InvalidOperationException("TransactionUrl property must be specified.");
			}
			Torvatra.OpenWebView(WebViewPage.Payment, TransactionUrl);
		}

		/// <summary>
		/// PaymentをDmmPaymentに暗黙的に変換する。
		/// </summary>
		/// <param name="other"></param>
		/// <returns></returns>
		public static implicit operator TorvatraPayment(Payment other) {
			// status.Value throws InvalidOperationException when the JSON had no status, and a
			// null paymentItems makes Select throw. Any other integer status is cast to
			// PaymentStatus without a range check. Each item goes through TorvatraPaymentItem's
			// implicit conversion.
			return new TorvatraPayment() {
				PaymentId = other.paymentId,
				AppId = other.appId,
				UserId = other.userId,
				Status = (PaymentStatus)other.status.Value,
				CallbackUrl = other.callbackUrl,
				FinishPageUrl = other.finishPageUrl,
				TransactionUrl = other.transactionUrl,
				Message = other.message,
				PaymentItems = other.paymentItems.Select<PaymentItem, TorvatraPaymentItem>(x => (TorvatraPaymentItem) x).ToList(),
				OrderedTime = other.orderedTime,
				ExecutedTime = other.executedTime
			};
		}

		/// <summary>
		/// TorvatraPaymentをPaymentに変換する。
		/// </summary>
		/// <returns></returns>
		public Payment Compat() {
			// Status goes back as its integer value, and each item goes through its own Compat
			// into a new list.
			return new Payment() {
				paymentId = PaymentId,
				appId = AppId,
				userId = UserId,
				status = (int) Status,
				callbackUrl = CallbackUrl,
				finishPageUrl = FinishPageUrl,
				transactionUrl = TransactionUrl,
				message = Message,
				paymentItems = PaymentItems.Select(x => x.Compat()).ToList(),
				orderedTime = OrderedTime,
				executedTime = ExecutedTime
			};
		}
	}
}
