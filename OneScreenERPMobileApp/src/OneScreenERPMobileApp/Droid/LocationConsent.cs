/*
 * Registered through the Xamarin.Forms DependencyService; asks the user for always-on location
 * permission through Xamarin.Essentials and awaits the answer.
 */
using System;
using System.Threading.Tasks;
using Android.Gms.Location;
using DalroVo;
using Xamarin.Essentials;

[assembly: Xamarin.Forms.Dependency(typeof(OneScreenERPMobileApp.Droid.LocationConsent))]
namespace OneScreenERPMobileApp.Droid
{
    public class LocationConsent : ILocationConsent
    {
        public async Task GetLocationConsent()
        {
            await Permissions.RequestAsync<Permissions.LocationAlways>();
        }
    }
}
