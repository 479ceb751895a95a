using System.Collections.Generic;
using Program.Scripts.Domains.Character.VoicePattern;
using UniRx;

namespace Program.Scripts.Components.Character.VoicePattern
{
    /// <summary>
    /// 表示中のボイスパターン系の処理
    /// </summary>
    public class VoicePatternComponent
    {
        private static VoicePatternComponent _instance;
        
        private readonly IVoicePatternRepository _repository;

        private VoicePatternComponent(IVoicePatternRepository repository)
        {
            _repository = repository;
        }
        
        /// <summary>
        /// Lazily creates the shared instance on the first call and returns it afterward. It is a
        /// method here, not an Instance property as in the other components.
        /// </summary>
        public static VoicePatternComponent GetInstance()
        {
            if (_instance != null)
            {
                return _instance;
            }
            
            // Backed by the shared VoicePatternRepository.
            _instance = new VoicePatternComponent(VoicePatternRepository.GetInstance());
            return _instance;
        }

        /// <summary>
        /// リストの取得
        /// </summary>
        /// <returns></returns>
        public IObservable<List<Domains.Character.VoicePattern.VoicePattern>> GetList()
        {
            // Returns the voice pattern list the repository currently provides.
            return _repository.GetList();
        }

        /// <summary>
        /// リフレッシュ
        /// </summary>
        /// <returns></returns>
        public IObservable<Unit> RefreshList()
        {
            // Emits Unit when done; call GetList afterward to read the refreshed data.
            return _repository.RefreshList();
        }
    }
}
