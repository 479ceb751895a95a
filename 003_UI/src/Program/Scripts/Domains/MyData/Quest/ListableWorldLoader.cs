using System.Collections.Generic;
using Program.Scripts.Domains.World;
using UniRx;

namespace Program.Scripts.Domains.MyData.Quest
{
    /// <summary>
    /// Thin pass-through to the world repository. The parameter name notwithstanding, it takes a
    /// world repository.
    /// </summary>
    public class ListableWorldLoader
    {
        private IWorldRepository _worldRepository;
        public ListableWorldLoader(IWorldRepository chapterRepository)
        {
            _worldRepository = chapterRepository;
        }
		public IObservable<List<Domains.World.ID>> GetListableWorldID()
		{
            return _worldRepository.GetListableWorldID();
		}
    }
}
