/*
 * Pairs a display text with an interval in minutes; ToString yields only the text, while
 * MinutesBetween carries the number.
 */
namespace Alvovio.VPro.VProUI
{
    internal class TimeBetweenItem
    {
        private string text;
        private int minutesBetween;

        public TimeBetweenItem(string _text, int _minutesBetween)
        {
            text = _text;
            minutesBetween = _minutesBetween;
        }

        public override string ToString()
        {
            return this.text;
        }

        public int MinutesBetween
        {
            get
            {
                return this.minutesBetween;
            }
        }
    }
}
