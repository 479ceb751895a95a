// Stand-in for the Unity engine (UnityEngine.Assertions): Assert, throwing AssertionException on failure.
using System;
using System.Collections.Generic;

namespace UnityEngine.Assertions
{
    public class AssertionException : Exception
    {
        private readonly string _userMessage;

        public AssertionException(string message, string userMessage)
            : base(message)
        {
            _userMessage = userMessage;
        }

        public override string Message
        {
            get { return _userMessage != null ? base.Message + "\n" + _userMessage : base.Message; }
        }
    }

    /// <summary>
    /// Every assertion here runs whatever symbols the build defines. Unity marks these methods
    /// Conditional on UNITY_ASSERTIONS, so in builds without that symbol the calls, and the
    /// evaluation of their arguments, are removed.
    /// </summary>
    public static class Assert
    {
        // When false, a failed assertion is logged instead of thrown (Unity's switch).
        public static bool raiseExceptions = true;

        private static void Fail(string message, string userMessage)
        {
            var e = new AssertionException(message, userMessage);
            if (raiseExceptions)
            {
                throw e;
            }
            Debug.LogException(e);
        }

        public static void IsTrue(bool condition, string message = null)
        {
            if (!condition)
            {
                Fail("Value was False", message);
            }
        }

        public static void IsFalse(bool condition, string message = null)
        {
            if (condition)
            {
                Fail("Value was True", message);
            }
        }

        public static void IsNull<T>(T value, string message = null) where T : class
        {
            var o = value as Object;
            if (o != null ? o : value != null)
            {
                Fail("Value was not Null", message);
            }
        }

        public static void IsNotNull<T>(T value, string message = null) where T : class
        {
            var o = value as Object;
            if (ReferenceEquals(value, null) || (value is Object && !o))
            {
                Fail("Value was Null", message);
            }
        }

        public static void AreEqual<T>(T expected, T actual, string message = null)
        {
            if (!EqualityComparer<T>.Default.Equals(expected, actual))
            {
                Fail("Values are not equal.\nExpected: " + expected + " == " + actual, message);
            }
        }
    }
}
