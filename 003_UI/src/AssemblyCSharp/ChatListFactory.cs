/*
 * Declares a class whose only member is an empty parameterless constructor.
 */
using UI.Scripts.UIEnum;

namespace AssemblyCSharp
{
	public class ChatListFactory
	{
		public ChatListFactory() {}
	}
}
