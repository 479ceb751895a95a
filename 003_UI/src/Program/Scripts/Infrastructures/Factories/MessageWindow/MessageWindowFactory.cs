/*
 * Copies a my-page message set into a MessageGroup: each message keeps its order and fields and
 * gets false as its last argument, and the group takes the set's id, from and to.
 */
using App.Models;
using System.Linq;
using Program.Scripts.Domains.MessageWindow;

namespace Program.Scripts.Infrastructures.Factories.MessageWindow
{
	public class MessageWindowFactory {
		public static MessageGroup Make(MyPageMessages protobufs)
		{
			var messages = protobufs.messages.messages.Select(
				message => new Message(
					message.characterName,
					message.content,
					message.characterResourceIDLeft,
					message.characterResourceIDRight,
					message.characterResourceIDCenter,
					message.voiceResourceID,
					false
				)
			).ToList();

			return new MessageGroup(
				protobufs.id,
				protobufs.from,
				protobufs.to,
				messages
			);

		}
	}
}
