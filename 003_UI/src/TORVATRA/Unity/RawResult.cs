/*
 * Holds an int status code and the body as raw bytes.
 */
namespace TORVATRA.Unity
{
	public struct RawResult
	{
		public int statusCode;
		public byte[] body;
	}
}
