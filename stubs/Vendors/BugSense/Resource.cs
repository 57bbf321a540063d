// Stand-in for the BugSense library's resource class BugSense.Xamarin.Resource: the string ids that the app's Resource.UpdateIdValues assigns.
namespace BugSense.Xamarin
{
	public class Resource
	{
		public class String
		{
			public static int ApplicationName;
			public static int Hello;
		}
	}
}
