/*
 * Resolves AppResource strings in a culture cached from the platform's ILocalize service. Call
 * updateLocal after the device language changes, or lookups keep using the old culture.
 */
using System.Globalization;   
using System.Reflection;   
using System.Resources;   
using Xamarin.Forms;
using System.Resources;
using syteVex.Interface;
   
namespace syteVex.Model {
	public class ModelLocalize
	{
		private static System.Globalization.CultureInfo ci;

		static ModelLocalize()
		{	
			ci = DependencyService.Get<ILocalize>().GetCurrentCultureInfo();
		}

		public static string GetString(string key, string comment = null)
		{				
			// A new ResourceManager is built on every lookup.
			ResourceManager resmgr = new ResourceManager("syteVex.Resx.AppResource", typeof(ModelLocalize).GetTypeInfo().Assembly); 
			return resmgr.GetString(key, ci);
		}

		public static void updateLocal() {
			ci = DependencyService.Get<ILocalize>().GetCurrentCultureInfo();
		}

	}
}
