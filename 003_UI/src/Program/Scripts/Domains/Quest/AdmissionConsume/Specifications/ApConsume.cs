/*
 * Wraps an AP amount as an integer value object; GetConsumeAp returns that wrapped value
 * unchanged.
 */
using Program.Scripts.Domains.Base;
using UnityEngine;

namespace Program.Scripts.Domains.Quest.AdmissionConsume.Specifications
{
    public class ApConsume : IntValueObject, IAdmissionConsume
    {
        public ApConsume(int value) : base(value)
        {
            
        }
        
        public int GetConsumeAp()
        {
            return Value;
        }
    }
}
