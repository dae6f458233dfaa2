using Android.Runtime;

namespace CaldaTia.SignalR {
	[System.CodeDom.Compiler.GeneratedCodeAttribute ("Xamarin.Android.Build.Tasks", "13.1.99.94")]
	public class Resource {
		
		static Resource ()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues ();
		}
		
		public Resource ()
		{
		}
		
		public class Attribute {
			
			static Attribute ()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues ();
			}
			
			private Attribute ()
			{
			}
		}
	}
}
