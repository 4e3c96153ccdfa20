// Stand-in for the ad service on the object tagged "ads": prints each message it gets and shows no
// ad.
using System;
using UnityEngine;

public class Ad_Controller : MonoBehaviour
{
	public void ShowAds(){ Console.WriteLine("ads: ShowAds"); }
	public void ShowInterstitial(){ Console.WriteLine("ads: ShowInterstitial"); }
	public void Hide_Banner(){ Console.WriteLine("ads: Hide_Banner"); }
}
