/*
 * Chapter data access over the API client: GetList fetches a world's chapters as ListableChapter
 * summaries, and Find fetches one chapter's full detail. Each call formats an endpoint with the
 * id, maps the protobuf response through a factory and takes only the first emitted result.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.Communication;
using UniRx;

namespace Program.Scripts.Domains.World.Chapter
{
    public class ChapterRepository : IChapterRepository
    {
        private const string GET_WORLD_CHAPTER_LIST_END_POINT = "/worlds/{0}/chapters";
        private const string GET_CHAPTER_INFORMATION_LIST_END_POINT = "/chapters/{0}";
        
        private IApiClient _apiClient;
        public ChapterRepository(IApiClient apiClient)
        {
            _apiClient = apiClient;
        }

        public UniRx.IObservable<List<ListableChapter>> GetList(World.ID worldId)
        {
            // Example: world id 3 requests "/worlds/3/chapters". First() completes the stream
            // after one mapped response.
            return _apiClient.Get(string.Format(GET_WORLD_CHAPTER_LIST_END_POINT, worldId.Value)).Select(MakeByProtobufs).First();
        }

        public UniRx.IObservable<Chapter> Find(ID chapterId)
        {
            return _apiClient.Get(string.Format(GET_CHAPTER_INFORMATION_LIST_END_POINT, chapterId.Value)).Select(MakeChapterByProtobufs).First();
        }

        private Chapter MakeChapterByProtobufs(IList<ProtoBuf.IExtensible> protobufs)
        {
            // An empty response maps to null rather than an error. Otherwise only the first
            // protobuf is used, cast to the chapter model.
            if(protobufs.Count < 1)  {return null;}
            var chapter = protobufs.Cast<App.Models.Chapter>().First();
            
            return ChapterFactory.Make(chapter);
        }

        private List<ListableChapter> MakeByProtobufs(IList<ProtoBuf.IExtensible> protobufs)
        {
            if(protobufs.Count < 1)  {return null;}

            return protobufs.Cast<App.Models.ListableChapter>().Select(ListableChapterFactory.Make).ToList();
        }
    }
}
