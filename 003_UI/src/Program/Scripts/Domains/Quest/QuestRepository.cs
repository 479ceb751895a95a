/*
 * Fetches one chapter's quests for a difficulty through the API client and turns the chapter
 * protobuf into Quest objects.
 */
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.World.Chapter;
using ProtoBuf;
using UniRx;
using System.Collections.Generic;
using System.Linq;

namespace Program.Scripts.Domains.Quest
{
	public class QuestRepository : IQuestRepository
	{
		private IApiClient _client;
        
		public QuestRepository(IApiClient apiClient)
		{
			_client = apiClient;
		}

		public IObservable<List<Quest>> GetList(World.Chapter.ID chapterId, Difficulity difficulity)
		{
			// The path joins the chapter ID value and the difficulty code. Example: chapter 12
			// gives "/chapters/12/" followed by ToCode's text.
			var url = $"/chapters/{chapterId.Value}/{difficulity.ToCode()}";
			// First takes only the first response, so the observable emits one list.
			return _client
				.Get(url)
				.Select(proto => MakeByProtobufs(proto, difficulity))
				.First();
		}

		private List<Quest> MakeByProtobufs(IList<IExtensible> protobufs, Difficulity difficulity)
		{
			// An empty response gives null rather than an empty list.
			if (protobufs.Count < 1) return null;

			// Only the first message is read, and only when it is a Chapter; anything else gives
			// null.
			var chapter = protobufs[0] as App.Models.Chapter;
			if (chapter != null)
			{
				App.Models.Chapter.QuestList questList = null;
				// A difficulty other than Easy, Normal or Hard leaves questList null, so null is
				// returned.
				switch (difficulity)
				{
					case Difficulity.Easy:
						questList = chapter.easyQuestList;
						break;
					case Difficulity.Normal:
						questList = chapter.normalQuestList;
						break;
					case Difficulity.Hard:
						questList = chapter.hardQuestList;
						break;
				}

				if (questList != null)
				{
					return questList.quests
					               .Select(x => QuestFactory.Make(x, difficulity))
					               .ToList();
				}
			}

			return null;
		}
	}
}
