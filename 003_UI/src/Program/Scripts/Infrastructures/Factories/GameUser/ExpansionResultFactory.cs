/*
 * Maps an expansion result message to ExpansionResult, casting the capacity to int. When the
 * message has an error, an Error built from its code, message and id is passed as well.
 */
using Program.Scripts.Domains.Errors;
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Extensions;
using Program.Scripts.Utils;
using UnityEngine;

namespace Program.Scripts.Infrastructures.Factories.GameUser
{
    public static class ExpansionResultFactory
    {
        public static ExpansionResult Make(App.Models.ExpansionResult dto)
        {
            var isSuccess = dto.isSuccess;
            var capacity = (int)dto.capacity;
            if (dto.error == null)
            {
                return new ExpansionResult(isSuccess, capacity);
            }
            else
            {
                var error = new Error(dto.error.code, dto.error.message, dto.error.id);
                return new ExpansionResult(isSuccess, capacity, error);
            }
        }
    }
}
