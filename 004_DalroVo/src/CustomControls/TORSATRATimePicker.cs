using System;
using Xamarin.Forms;

namespace DalroVo.CustomControls
{
    /// <summary>
    /// A TimePicker whose value may be empty: NullableTime stays null until a time is chosen or set.
    /// </summary>
    public class TORSATRATimePicker : TimePicker
    {
        TimeSpan? nullableTime;

        public TimeSpan? NullableTime
        {
            get => nullableTime;
            set
            {
                nullableTime = value;
                if (value.HasValue)
                {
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
                    nullableTime = Time;
                }
            };
        }

        public void ClearTime()
        {
            NullableTime = null;
        }
    }
}
