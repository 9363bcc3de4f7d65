/*
 * Gives an abstract theme base its button border widths for standard and high-contrast looks, plus
 * a nested read-only record of a version's name, author, text and release date that it formats as
 * one line.
 */
using System;

namespace Alvovio.UI.Themes
{
    public abstract class Theme
    {
        public const int buttonBorderSizeHiContrast = 4;
        public const int buttonBorderSizeStandard = 2;

        public class VersionInfo
        {
            private string mName;
            private DateTime  mReleaseDate;
            private string mText;
            private string mAuthor;

            /// <summary>
            /// The date is built from these parts, so an impossible date such as month 13 makes the
            /// DateTime constructor throw ArgumentOutOfRangeException.
            /// </summary>
            public VersionInfo(string name, string author, string text, int year, int month, int day)
            {
                mName = name;
                mAuthor = author;
                mText = text;
                mReleaseDate = new DateTime(year, month, day);
            }

            public string Name
            {
                get
                {
                    return mName;
                }
            }

            public DateTime  ReleaseDate
            {
                get
                {
                    return mReleaseDate;
                }
            }

            public string Author
            {
                get
                {
                    return mAuthor;
                }
            }

            public string Text
            {
                get
                {
                    return mText;
                }
            }

            public override string ToString()
            {
                // ToLongDateString uses the current culture, so this text varies by locale.
                return Name + " -- by " + Author + ", version " + Text + ", published " + ReleaseDate.ToLongDateString();
            }
        }
    }
}
