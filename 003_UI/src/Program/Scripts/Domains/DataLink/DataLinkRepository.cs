/*
 * Access point for data linkage. It fetches or creates a linkage ID and password, and checks a
 * pair, which returns the matching game user. It also performs the link, which returns a result
 * with a success flag. GetInstance lazily builds one shared repository over the shared ApiClient,
 * and each method forwards to the loader and returns its observable.
 */
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Infrastructures.Http.DataLink;
using Program.Scripts.Infrastructures.Loaders.DataLink;
using UniRx;

namespace Program.Scripts.Domains.DataLink
{
	public class DataLinkRepository : IDataLinkRepository
	{
		private static DataLinkRepository _instance;
		
		private readonly DataLinkLoader _loader;
		
		public DataLinkRepository(DataLinkLoader loader)
		{
			_loader = loader;
		}
		
		public static DataLinkRepository GetInstance()
		{
			if (_instance != null)
			{
				return _instance;
			}

			_instance = new DataLinkRepository(
				new DataLinkLoader(
					new DataLinkHttp(
						ApiClient.GetInstance()
					)
				)
			);

			return _instance;
		}
		
		public IObservable<DataLink> GetDataLink()
		{
			return _loader.GetDataLink();
		}
		
		public IObservable<DataLink> CreateDataLink() {
			return _loader.CreateDataLink();
		}
		
		public IObservable<global::Program.Scripts.Domains.GameUser.GameUser> CheckLink(string id, string password)
		{
			return _loader.CheckLink(id, password);
		}

		public IObservable<DataLinkResult> Link(string id, string password)
		{
			return _loader.Link(id, password);
		}
	}
}
