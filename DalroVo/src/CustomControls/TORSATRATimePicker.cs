using System;
using Xamarin.Forms;

namespace DalroVo.CustomControls
{
    /// <summary>
    /// A TimePicker whose value may be empty: NullableTime stays null until a time is chosen or set.
    /// A cleared picker shows no time.
    /// </summary>
    public class TORSATRATimePicker : TimePicker
    {
        TimeSpan? nullableTime;

        // The Format to show again once a cleared picker has a time; null while it shows one.
        string shownFormat;

        public TimeSpan? NullableTime
        {
            get => nullableTime;
            set
            {
                nullableTime = value;
                if (value.HasValue)
                {
                    if (shownFormat != null)
                    {
                        Format = shownFormat;
                        shownFormat = null;
                    }
                    Time = value.Value;
                }
            }
        }

        public TORSATRATimePicker()
        {
            PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == TimeProperty.PropertyName)
                {
                    NullableTime = Time;
                }
            };
            // The time a cleared picker still holds, chosen again, is no change of Time; the
            // dialog closing takes it.
            Unfocused += (sender, e) => NullableTime = Time;
        }

        public void ClearTime()
        {
            NullableTime = null;
            if (shownFormat == null)
            {
                shownFormat = Format;
                Format = "''";
            }
        }
    }
}
