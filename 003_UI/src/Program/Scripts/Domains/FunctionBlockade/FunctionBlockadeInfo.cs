/*
 * Parses the Target array of a JSON object into a list of blocked function names and answers
 * whether tickets, the shop, payment or gacha are blocked. Each check is true when its own name or
 * "All" appears in the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Errors;
using Program.Scripts.Exceptions;
using SimpleJSON;
using UI.Scripts.Popup;

namespace Program.Scripts.Domains.FunctionBlockade
{
    [Serializable]
    public class FunctionBlockadeInfo
    {
        private const string FUNCTION_BLOCKADE_ALL = "All";
        private const string FUNCTION_BLOCKADE_TICKET = "Ticket";
        private const string FUNCTION_BLOCKADE_SHOP = "Shop";
        private const string FUNCTION_BLOCKADE_PAYMENT = "Payment";
        private const string FUNCTION_BLOCKADE_GACHA = "Gacha";
        private readonly List<string> _target;

        private FunctionBlockadeInfo(List<string> target)
        {
            _target = target;
        }

        public static FunctionBlockadeInfo CreateFromJSON(string jsonString)
        {
            // An empty string means nothing is blocked; a null string throws here because Equals
            // is called on it.
            if (jsonString.Equals(string.Empty))
            {
                return new FunctionBlockadeInfo(new List<string>());
            }

            try
            {
                // Each element of Target contributes its Value string, so
                // {"Target":["Shop","Gacha"]} blocks only the shop and gacha.
                return new FunctionBlockadeInfo(((JSONNode)JSON.Parse(jsonString)["Target"].AsArray).Children
                    .Select(node => node.Value)
                    .ToList());
            }
            catch (Exception e)
            {
                // On any parse error the user sees an error popup and the caller gets null rather
                // than an empty info, so callers must check for null.
                ErrorPopupController.ShowErrorPopup(new ExtendedException("FunctionBlockade JSONパースエラー", e));
                return null;
            }
        }

        public bool IsBlockTicket()
        {
            // Contains uses exact, case-sensitive matching, so "all" or "ticket" blocks nothing.
            return _target != null && (_target.Contains(FUNCTION_BLOCKADE_TICKET) || _target.Contains(FUNCTION_BLOCKADE_ALL));
        }

        public bool IsBlockShop()
        {
            return _target != null && (_target.Contains(FUNCTION_BLOCKADE_SHOP) || _target.Contains(FUNCTION_BLOCKADE_ALL));
        }

        public bool IsBlockPayment()
        {
            return _target != null && (_target.Contains(FUNCTION_BLOCKADE_PAYMENT) || _target.Contains(FUNCTION_BLOCKADE_ALL));
        }

        public bool IsBlockGacha()
        {
            return _target != null && (_target.Contains(FUNCTION_BLOCKADE_GACHA) || _target.Contains(FUNCTION_BLOCKADE_ALL));
        }
    }
}
