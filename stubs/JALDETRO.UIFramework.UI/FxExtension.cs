// Stands in for the UI framework that loads the module: its extension methods.
using System.Collections;
using System.Collections.Generic;

namespace JALDETRO.UIFramework.FxExtension
{
    public static class CollectionExtension
    {
        /// <summary>Appends the array's items to the list.</summary>
        public static void AddRange<T>(this IList<T> list, T[] items)
        {
            foreach (T item in items)
                list.Add(item);
        }

        /// <summary>Empties the list that a grid's ItemsSource is bound to.</summary>
        public static void Clear(this IEnumerable itemsSource)
        {
            ((IList)itemsSource).Clear();
        }
    }

    public static class StringExtension
    {
        private const string Initials = "ㄱㄲㄴㄷㄸㄹㅁㅂㅃㅅㅆㅇㅈㅉㅊㅋㅌㅍㅎ";
        private const string Medials = "ㅏㅐㅑㅒㅓㅔㅕㅖㅗㅘㅙㅚㅛㅜㅝㅞㅟㅠㅡㅢㅣ";
        private const string Finals = "ㄱㄲㄳㄴㄵㄶㄷㄹㄺㄻㄼㄽㄾㄿㅀㅁㅂㅄㅅㅆㅇㅈㅊㅋㅌㅍㅎ";

        private static bool IsSyllable(char c)
        {
            return c >= '가' && c <= '힣';
        }

        /// <summary>True when the first char is a Hangul syllable or compatibility jamo.</summary>
        public static bool IsStartWithKorean(this string text)
        {
            return text.Length > 0 && (IsSyllable(text[0]) || (text[0] >= 'ㄱ' && text[0] <= 'ㆎ'));
        }

        /// <summary>
        /// Splits each Hangul syllable into its initial, medial and final jamo; other chars stay.
        /// </summary>
        public static string DivideSound(this string text)
        {
            System.Text.StringBuilder sounds = new System.Text.StringBuilder();
            foreach (char c in text)
            {
                if (!IsSyllable(c))
                {
                    sounds.Append(c);
                    continue;
                }
                int code = c - '가';
                sounds.Append(Initials[code / 588]);
                sounds.Append(Medials[code % 588 / 28]);
                if (code % 28 > 0)
                    sounds.Append(Finals[code % 28 - 1]);
            }
            return sounds.ToString();
        }

        public static bool IsStartWithAlphabet(this string text)
        {
            return text.Length > 0 && ((text[0] >= 'A' && text[0] <= 'Z') || (text[0] >= 'a' && text[0] <= 'z'));
        }

        public static bool IsStartWithNumeric(this string text)
        {
            return text.Length > 0 && text[0] >= '0' && text[0] <= '9';
        }
    }
}
