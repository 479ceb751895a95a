/*
 * Two states with implicit values, Receive = 0 and Received = 1.
 */
using Program.Scripts.Utils;
using UnityEngine;

namespace UI.Scripts.Parts {

    public enum ReceiveType {

        Receive,
        Received,

    }
}
