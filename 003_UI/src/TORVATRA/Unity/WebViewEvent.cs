/*
 * One web view event: its kind, a list of values, a single value and a message.
 */
using System.Collections.Generic;

namespace TORVATRA.Unity
{
	public struct WebViewEvent
	{
		public WebViewEventKind kind;
		public List<string> values;
		public string value;
		public string message;
	}
}
