// Stand-in for Android.Text: HTML turned into plain spanned text (tags dropped, <br> and </p> as
// line breaks, entities decoded), the text-change event arguments and Android.Text.Method's key
// listener.
using System;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;

namespace Android.Text
{
    public interface ISpanned : Java.Lang.ICharSequence
    {
    }

    public class SpannedString : Java.Lang.Object, ISpanned
    {
        private readonly string _text;

        public SpannedString(string text)
        {
            _text = text ?? "";
        }

        public override string ToString()
        {
            return _text;
        }
    }

    public enum FromHtmlOptions
    {
        ModeLegacy = 0,
    }

    public static class Html
    {
        public static ISpanned FromHtml(string source)
        {
            return FromHtml(source, FromHtmlOptions.ModeLegacy);
        }

        public static ISpanned FromHtml(string source, FromHtmlOptions flags)
        {
            var text = Regex.Replace(source ?? "", @"<br\s*/?>|</p>", "\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, "<[^>]*>", "");
            return new SpannedString(WebUtility.HtmlDecode(text).Trim());
        }
    }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(IEnumerable<char> text, int start, int beforeCount, int afterCount)
        {
            Text = text;
            Start = start;
            BeforeCount = beforeCount;
            AfterCount = afterCount;
        }

        public IEnumerable<char> Text { get; }
        public int Start { get; }
        public int BeforeCount { get; }
        public int AfterCount { get; }
    }

    public class AfterTextChangedEventArgs : EventArgs
    {
        public AfterTextChangedEventArgs(Java.Lang.ICharSequence editable)
        {
            Editable = editable;
        }

        public Java.Lang.ICharSequence Editable { get; }
    }
}

namespace Android.Text.Method
{
    /// <summary>Turns key presses into text; a text view without one takes no typing.</summary>
    public interface IKeyListener
    {
    }
}
