// Stand-in for the game's server: registration and login (UserRepository, TokenRepository).
using System.Collections.Generic;
using App.Models;

namespace GameServer
{
    public static class AuthHandlers
    {
        public static void Add(Router router)
        {
            // POST /users: UserCreateParameter -> AuthUser. The client keeps the id and the password it chose.
            router.Add("POST", "/users", context =>
            {
                var parameter = context.Require<UserCreateParameter>();
                var user = context.Store.Register(parameter.name, parameter.password, parameter.textID);
                return new object[] { new AuthUser { id = user.Id } };
            }, false);

            // POST /auth/token: AuthParameter -> Token. An id the server doesn't know answers 200
            // without a token, which the client reads as "no registered user" and registers anew;
            // a wrong password is refused with 401.
            router.Add("POST", "/auth/token", context =>
            {
                var parameter = context.Require<AuthParameter>();
                var user = context.Store.SignInUser(parameter.id);
                if (user == null)
                {
                    return new object[] { new Token { expire_in = 0 } };
                }
                if (user.Password != parameter.password)
                {
                    throw ApiError.Unauthorized("wrong password");
                }
                return new object[] { new Token { access_token = context.Store.IssueToken(user), expire_in = 24 * 3600 } };
            }, false);

            // GET /service: the blocked functions as JSON {"Target": [...]}; nothing is blocked here.
            router.Add("GET", "/service", context => new object[] { new RawReply("application/json", "{\"Target\": []}") }, false);
        }
    }
}
