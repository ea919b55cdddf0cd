// Stand-in for the two ad services, the admob banner plug-in and LanteLio's loading-screen ad,
// which are not rebuilt: each call prints one line saying which ad would show.
using System;

namespace admob
{
	public class Admob
	{
		static readonly Admob instance = new Admob();

		public static Admob Instance()
		{
			return instance;
		}

		public void showBannerRelative(AdSize size, int position, int marginY, string instanceName)
		{
			Console.WriteLine("ad: " + size.name + " banner " + instanceName + " at position " + position + ", margin " + marginY);
		}
	}

	public class AdSize
	{
		public static readonly AdSize MediumRectangle = new AdSize("medium rectangle");
		public readonly string name;

		AdSize(string name)
		{
			this.name = name;
		}
	}

	public static class AdPosition
	{
		public const int TOP_CENTER = 1;
	}
}

public static class LanteLio
{
	public static void OnLoadingScreenAd()
	{
		Console.WriteLine("ad: loading screen ad");
	}
}
