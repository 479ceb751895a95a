/*
 * Serves voice pattern list reads and refreshes by forwarding to a VoicePatternLoader. GetInstance
 * builds one shared repository on first use, with a loader backed by an HTTP client from
 * ApiClient, and returns that same instance afterwards.
 */
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using Program.Scripts.Infrastructures.Http;
using Program.Scripts.Infrastructures.Loaders.Character.VoicePattern;
using Program.Scripts.Infrastructures.Http.Character.VoicePattern;
using Program.Scripts.Components.Communication;

namespace Program.Scripts.Domains.Character.VoicePattern
{
	public class VoicePatternRepository : IVoicePatternRepository
	{
		public VoicePatternRepository(
			VoicePatternLoader loader
		)
		{
			_loader = loader;
		}

		/// <summary>
		/// Shared instance, built lazily by GetInstance.
		/// </summary>
		private static VoicePatternRepository _instance;
		private readonly VoicePatternLoader _loader;

		public static VoicePatternRepository GetInstance()
		{
			if (_instance != null)
			{
				return _instance;
			}

			var http = new VoicePatternHttp(ApiClient.GetInstance());
			_instance = new VoicePatternRepository(
				new VoicePatternLoader(http)
			);

			return _instance;
		}

		public IObservable<List<VoicePattern>> GetList()
		{
			return _loader.GetList();
		}

		public IObservable<Unit> RefreshList()
		{
			return _loader.RefreshList();
		}
	}
}
