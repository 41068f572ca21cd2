using System;
using Xamarin.Forms;

namespace DalroVo.CustomControls
{
    /// <summary>
    /// A DatePicker whose value may be empty: NullableDate stays null until a date is chosen or
    /// assigned.
    /// </summary>
    public class TORSATRADatePicker : DatePicker
    {
        public static readonly BindableProperty NullableDateProperty = BindableProperty.Create(nameof(NullableDate), typeof(DateTime?), typeof(TORSATRADatePicker), null, BindingMode.TwoWay, propertyChanged: NullableDatePropertyChanged);

        public DateTime? NullableDate
        {
            get => (DateTime?)GetValue(NullableDateProperty);
            set => SetValue(NullableDateProperty, value);
        }

        public TORSATRADatePicker()
        {
            DateSelected += (sender, e) => NullableDate = e.NewDate;
        }

        private static void NullableDatePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (newValue != null)
            {
                ((TORSATRADatePicker)bindable).Date = (DateTime)newValue;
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
        }
    }
}
