/*
 * Command side for claiming mission rewards. A lazily created shared instance passes a mission
 * type and the chosen mission IDs to a mission repository and returns its observable result.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Present;
using Program.Scripts.Components.Communication;
using UniRx;

namespace Program.Scripts.Domains.Missions
{
    public class MissionReceivingRewardCommand : IMissionReceivingRewardCommand
    {
        private static MissionReceivingRewardCommand _instance;

        private IMissionRepository _repository;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private MissionReceivingRewardCommand(IMissionRepository repository)
        {
            _repository = repository;
        }

        /// <summary>
        /// インスタンス返却関数
        /// </summary>
        public static MissionReceivingRewardCommand GetInstance()
        {
            if (_instance == null)
            {
                // Builds its own MissionRepository on the shared API client, separate from the one
                // MissionDataStore creates.
                _instance = new MissionReceivingRewardCommand(new MissionRepository(ApiClient.GetInstance()));
            }

            return _instance;
        }

        /// <summary>
        /// 報酬受取処理
        /// </summary>
        /// <param name="type">ミッション種別</param>
        /// <param name="IDs">報酬を受け取るミッションのIDリスト</param>
        public IObservable<ReceivePresentResult> ReceivingReward(MissionType type, List<ID> IDs)
        {
            // Nothing is validated here, so an empty ID list is passed through as is.
            return _repository.ReceivingReward(type, IDs);
        }
    }
}
