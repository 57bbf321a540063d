// Stand-in for the Facebook library's resource class FacebookMonoDroid.Resource: the string id that the app's Resource.UpdateIdValues assigns.
namespace FacebookMonoDroid
{
	public class Resource
	{
		public class String
		{
			public static int library_name;
		}
	}
}
