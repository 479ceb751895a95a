/*
 * Creates User objects from a protobuf AuthUser, from an ID with a credential, or from a JSON
 * body.
 */
using App.Models;
using BestHTTP.Extensions;
using SimpleJSON;
using System;
using UnityEngine;

namespace Program.Scripts.Domains.Auth.User
{
    public class UserFactory
    {
        public UserFactory()
        {
        }

        public User Make(AuthUser model)
        {
            var id = new ID(model.id);
            return new User(id);
        }


        public User Make(ID id, Credential credential)
        {
            return new User(id, credential);
        }

        public User Make(string json)
        {
            JSONNode model;
            try
            {
                Debug.Log(json);
                model = JSON.Parse(json);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                // A parse failure is written to the console and returns null instead of a User.
                return null;
            }

            // The id field is read as a string and converted to an integer; only the ID is kept,
            // with no credential.
            return new User(new ID(model["id"].Value.ToInt32()));
        }
    }
}
