/*
 * Exception for failing to fetch user information, with its own default message and a constructor
 * that passes a caught exception to the base.
 */
using System;


namespace Program.Scripts.Exceptions
{
    public class UserNotFoundException : ExtendedException
    {
        public UserNotFoundException() : base()
        {
        }

        public UserNotFoundException(Exception ex) : base(ex)
        {
        }

        protected override string defaultMessage => "ユーザー情報を取得できませんでした";
    }
}
