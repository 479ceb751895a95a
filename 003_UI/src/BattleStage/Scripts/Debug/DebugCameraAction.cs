using System.Collections.Generic;

using BattleStage.Scripts.Avatar;
using BattleStage.Scripts.Components.Camera;
using BattleStage.Scripts.Components.Camera.ZoomAnimation;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain;
using BattleStage.Scripts.Domain.InWaveAction;
using UnityEngine;

namespace BattleStage.Scripts.Debug
{
    #if !PRODUCTION
    public
    #endif
	class DebugCameraAction : MonoBehaviour
	{
		[HideInInspector]
		[Header("ズーム対象")]
		public AvatarCameraTargetType TargetType;

		[HideInInspector]
		[Header("ズーム対象詳細")]
		public MemberIndexSpec TargetMemberIndex;

		[HideInInspector]
		[Header("目的ズーム値")]
		public float TargetZoomAmount;

		[HideInInspector]
		[Header("ズーム完了までのフレーム数")]
		public int ZoomFrameCount;

		[HideInInspector]
		[Header("ズームアニメーションタイプ")]
		public ZoomAnimationType ZoomType;

		private CameraSequence _cameraSequence;

		private BattleCamera _battleCamera;

		private PartyController _playerPartyController { get { return SingletonMonoBehaviour<BattleController>.Instance.PlayerPartyController; } }
		private PartyController _enemyPartyController { get { return SingletonMonoBehaviour<BattleController>.Instance.EnemyPartyController; } }

		// Use this for initialization
		void Start()
		{
			_cameraSequence = new CameraSequence(new BackGroundModel(new List<string>()
			{
				"Babg0001",
				"Babg0002",
				"Babg0003"
			}));

		}


	}
}
