using System;
using Xamarin.Forms;

namespace DalroVo.CustomControls
{
    /// <summary>
    /// A DatePicker whose value may be empty: NullableDate stays null until a date is chosen or
    /// assigned. A cleared picker shows no date.
    /// </summary>
    public class TORSATRADatePicker : DatePicker
    {
        public static readonly BindableProperty NullableDateProperty = BindableProperty.Create(nameof(NullableDate), typeof(DateTime?), typeof(TORSATRADatePicker), null, BindingMode.TwoWay, propertyChanged: NullableDatePropertyChanged);

        public DateTime? NullableDate
        {
            get => (DateTime?)GetValue(NullableDateProperty);
            set => SetValue(NullableDateProperty, value);
        }

        // The Format to show again once a cleared picker has a date; null while it shows one.
        string shownFormat;

        public TORSATRADatePicker()
        {
            DateSelected += (sender, e) => NullableDate = e.NewDate;
            // The date a cleared picker still holds, chosen again, is no change of Date; the
            // dialog closing takes it.
            Unfocused += (sender, e) => NullableDate = Date;
        }

        private static void NullableDatePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var picker = (TORSATRADatePicker)bindable;
            if (newValue != null)
            {
                if (picker.shownFormat != null)
                {
                    picker.Format = picker.shownFormat;
                    picker.shownFormat = null;
                }
                picker.Date = (DateTime)newValue;
            }
        }

        /// <summary>
        /// Takes the picker's Date as the value, for a Date set in code.
        /// </summary>
        public void AssignValue()
        {
            NullableDate = Date;
        }

        public void CleanDate()
        {
            NullableDate = null;
            if (shownFormat == null)
            {
                shownFormat = Format;
                Format = "''";
            }
        }
    }
}
