/*
 * A MonoBehaviour whose only method, Start, is empty, so it adds no behaviour.
 */
using UnityEngine;

namespace UI.Scripts.Utils
{
    public class UpdateShader : MonoBehaviour
    {
        void Start()
        {

        }
    }
}
