/*
 * Gives access to the function blockade list through one lazily created instance that holds the
 * repository's own shared instance. The list request is forwarded with no caching, so each
 * subscription gets whatever the repository returns at that time.
 */
using System;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.FunctionBlockade;
using UniRx;
using UnityEngine;

namespace Program.Scripts.Components.FunctionBlockade
{
    public class GetFunctionBlockadeComponent
    {
        static GetFunctionBlockadeComponent _instance;
        private readonly IFunctionBlockadeRepository _functionBlockadeRepository;

        private GetFunctionBlockadeComponent(IFunctionBlockadeRepository functionBlockadeRepository)
        {
            _functionBlockadeRepository = functionBlockadeRepository;
        }

        /// <summary>
        /// Each call returns the repository's observable directly; nothing is stored on this class.
        /// </summary>
        public IObservable<FunctionBlockadeInfo> GetFunctionBlockadeList()
        {
            return _functionBlockadeRepository.GetFunctionBlockadeList();
        }

        /// <summary>
        /// The first read builds the instance; every later read returns the same object.
        /// </summary>
        public static GetFunctionBlockadeComponent Instance
        {
            get
            {
                if (_instance != null)
                {
                    return _instance;
                }

                _instance = new GetFunctionBlockadeComponent(FunctionBlockadeRepository.GetInstance());
                return _instance;
            }
        }
    }
}
