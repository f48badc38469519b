// Stand-in for the StartApp ad SDK, not the SDK: loadAd makes an ad ready and showAd shows a
// ready one as a printed line and uses it up.
using UnityEngine;

namespace StartApp
{
	public static class StartAppWrapper
	{
		static bool ready;

		public static void loadAd()
		{
			ready = true;
		}

		public static void showAd()
		{
			if(ready)
			{
				ready = false;
				Host.Say("ad shown");
			}
		}
	}
}
