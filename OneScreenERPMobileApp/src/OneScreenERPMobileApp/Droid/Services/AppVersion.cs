/*
 * Reports the installed app's version name and version code, which are read once from the package
 * manager when the object is built.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using OneScreenERPMobileApp.Droid.Services;
using DalroVo.Services;

[assembly: Xamarin.Forms.Dependency(typeof(AppVersion))]

namespace OneScreenERPMobileApp.Droid.Services
{
	public class AppVersion : IAppVersion
	{
		private PackageInfo _appInfo;

		public AppVersion()
		{
			var context = Application.Context;
			_appInfo = context.PackageManager.GetPackageInfo(context.PackageName, 0);
		}

		public string GetVersionNumber() => _appInfo.VersionName;
		/// <summary>
		/// The integer version code is returned as a string.
		/// </summary>
		public string GetBuildNumber() => _appInfo.VersionCode.ToString();
	}
}
