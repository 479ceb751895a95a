/*
 * Turns an admission-consume protobuf into a cost specification chosen by its type string:
 * "stamina" becomes an AP cost of count, and "item" becomes an item cost built from the item's ID
 * and count, both narrowed to int.
 */
using App.Models;
using Program.Scripts.Domains.Item;
using Program.Scripts.Domains.Quest.AdmissionConsume.Specifications;
using UnityEngine;

namespace Program.Scripts.Domains.Quest.AdmissionConsume
{
    public class AdmissionConsumeFactory
    {
        public static IAdmissionConsume Make(global::App.Models.AdmissionConsume protobuf)
        {
            switch (protobuf.type)
            {
                case "stamina":
                    return new ApConsume((int) protobuf.count);
                case "item":
                    var listableItem = protobuf.item;
                    return new ItemConsume(new ID((int) listableItem.id), (int) protobuf.count);
                // Any other type string, including a differently cased one, throws
                // ArgumentOutOfRangeException, since string cases match exactly.
                default:
                    throw new System.ArgumentOutOfRangeException();
            }
        }

        class StaminaJson
        {
            public int value;
        }

        class ItemJson
        {
            public int id;
            public int count;
        }
    }
}
