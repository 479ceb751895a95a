/*
 * Gives one lazily created instance over the message window repository. It reads the message
 * groups to show and marks a group as read by its ID, forwarding both calls to the repository
 * unchanged.
 */
using System.Collections.Generic;
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.MessageWindow;
using UniRx;

namespace Program.Scripts.Components.MessageWindow {
    public class MessageWindowComponent {
        private static MessageWindowComponent _instance;
        private MessageWindowRepository _repository;
        
        /// <summary>
        /// With no access modifier this constructor is private, so Instance is the only way to get
        /// an object.
        /// </summary>
        MessageWindowComponent(MessageWindowRepository repository) {
            _repository = repository;
        }
        
        public static MessageWindowComponent Instance {
            get {
                if (_instance != null) {
                    return _instance;
                }
                
                _instance = new MessageWindowComponent(MessageWindowRepository.GetInstance());
                return _instance;
            }
        }

        public IObservable<List<MessageGroup>> GetMessageWindowInfo() {
            return _repository.GetMessages();
        }
        
        public IObservable<Unit> ReadMessage(uint messageGroupId) {
            return _repository.ReadMessage(messageGroupId);
        }
    }
}
