/*
 * Drives TextTyping on a real Text component: SetText takes the message already on the Text,
 * clears it and reveals it over engine frames, Skip shows all of it at once, and a later SetText
 * starts over with new text.
 */
using UI.Scripts.PageViewModels.Popup.SubPage;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.UI
{
    /// <summary>
    /// xUnit runs tests that share this collection one at a time, not in parallel.
    /// </summary>
    [Collection("engine loop")]
    public class TextTypingTests
    {
        [Fact]
        public void TypesTheMessageOverFramesAndSkipShowsTheRest()
        {
            var go = new GameObject("MessageText");
            var text = go.AddComponent<Text>();
            var typing = go.AddComponent<TextTyping>();
            const string message = "はじめまして、よろしくお願いします。";

            text.text = message;
            typing.SetText();
            Assert.False(typing.EndTyping);
            Assert.Equal(string.Empty, text.text);

            EngineLoop.RunFrames(5);
            Assert.False(typing.EndTyping);
            Assert.NotEmpty(text.text);
            Assert.True(text.text.Length < message.Length);
            // The argument order reads backwards: this asserts that the message begins with the
            // part shown so far.
            Assert.StartsWith(text.text, message);

            // A click while typing skips to the whole message.
            typing.Skip();
            Assert.True(typing.EndTyping);
            Assert.Equal(message, text.text);

            // A new message types again and finishes on its own.
            text.text = "またね";
            typing.SetText();
            Assert.True(EngineLoop.RunUntil(() => typing.EndTyping, 60));
            Assert.Equal("またね", text.text);

            Object.Destroy(go);
        }
    }
}
