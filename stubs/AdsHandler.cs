// Stand-in for the ad network's AdsHandler: counts and prints each interstitial request and shows nothing.
using System;

public class AdsHandler
{
	public static AdsHandler Instance = new AdsHandler ();
	public int interstitials;

	public void ShowIntestitial ()
	{
		interstitials++;
		Console.WriteLine ("interstitial requested");
	}
}
