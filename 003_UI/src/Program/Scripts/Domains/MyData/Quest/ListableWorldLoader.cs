/*
 * Returns the repository's list of listable world IDs unchanged and keeps nothing, so each call
 * asks the repository again.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.World;
using UniRx;

namespace Program.Scripts.Domains.MyData.Quest
{
    /// <summary>
    /// Thin pass-through to the world repository.
    /// </summary>
    public class ListableWorldLoader
    {
        private IWorldRepository _worldRepository;
        public ListableWorldLoader(IWorldRepository worldRepository)
        {
            _worldRepository = worldRepository;
        }
		public IObservable<List<Domains.World.ID>> GetListableWorldID()
		{
            return _worldRepository.GetListableWorldID();
		}
    }
}
