/*
 * Bridges to the native hc_sdk_core library to fetch an image ad and report views. RequestAd
 * parses the ad size, initializes the native core with app, device and demographic data, requests
 * an ad, and on a non-empty banner URL binds the caller through Toolkit and sends it a "Load"
 * message. SubmitViewReport forwards one Report. Both catch and log every exception, so native or
 * parsing failures never reach callers.
 */
using System;
using UnityEngine;
using System.Runtime.InteropServices;
using VRAd;

public class Honeycomb : MonoBehaviour
{
	public enum AdType
	{
		None,
		Image,
	}

	private enum HCTargetGender
	{
		Undefined,
		Male,
		Female
	}

	/// <summary>
	/// C# structs use sequential layout by default, so field order must match the native struct
	/// returned by value.
	/// </summary>
	private struct HCAdPlain
	{
		public string bannerUrl;
		public string promotedUrl;
	};

	[DllImport("hc_sdk_core")]
	private static extern void honeycomb_init(string app_id,
	                                          string company_id,
	                                          string campaign_id,
	                                          string google_adid,
	                                          string ios_adid,
	                                          int screen_width,
	                                          int screen_height,
	                                          string device_model,
	                                          string language,
	                                          string carrier,
	                                          string carrier_code,
	                                          int demo_gender, // mapped
	                                          int demo_age);

	[DllImport("hc_sdk_core")]
	private static extern HCAdPlain honeycomb_requestAd(int ad_width, int ad_height, int type, string[] keywords, int keywords_size);                                      

	[DllImport("hc_sdk_core")]
	private static extern void honeycomb_submitViewReport(string ad_url, int view_time, int view_effectiveness);  

    public static void RequestAd(MonoBehaviour thiz, Field comid, Field appid, Field dimension, Field ios_adid, Field google_adid, Field carrier, Field carrier_code, Field demo_gender, Field demo_age, GameObject caller)
	{
		try {
			var dim = (string)dimension;
			// Parses the full "key=value" text: "dim=x_320x50" becomes "320x50" after the '_',
			// then w=320, h=50. Without '_', IndexOf gives -1 and the whole string is split.
			var dims = dim.Substring(dim.IndexOf('_')+1).Split('x');
			var w = int.Parse( dims[0] );
			var h = int.Parse( dims[1] );

			// "m" maps to Male, "f" to Female, anything else to Undefined (0).
			var hc_gender = demo_gender.value == "m" ? HCTargetGender.Male : demo_gender.value == "f" ? HCTargetGender.Female : HCTargetGender.Undefined;
			// Campaign id is passed as null; age is 0 when unset, and a non-numeric age throws
			// into the catch below.
			honeycomb_init(appid.value, comid.value, null,
			               google_adid.value, ios_adid.value,
			               Screen.width, Screen.height,
			               SystemInfo.deviceModel, LanguageHelper.Get2LetterISOCodeFromSystemLanguage(),
			               carrier.value, carrier_code.value,
			               (int)hc_gender, demo_age.IsSet ? int.Parse(demo_age.value) : 0);
		

			// No keywords: an empty array with size 0.
			var rc = honeycomb_requestAd(w, h, (int)AdType.Image, new string[]{}, 0);
			Debug.Log("native core result="+rc.bannerUrl);

			var adURL = rc.bannerUrl;
			if( !string.IsNullOrEmpty(adURL) )
			{
				// Registers a new Ad for caller, replacing any earlier one, then SendMessage
				// invokes Load on the caller's components.
				VRAd.Toolkit.Bind(caller, adURL);
				caller.SendMessage("Load", adURL);
			}
		}
		catch (Exception e) {
			Debug.Log ("ERROR RequestAd => " + e);
		}
	}

	public static void SubmitViewReport(string adURL, Report report)
	{
		try {
			// Native order is view time then effectiveness, matching these arguments.
			honeycomb_submitViewReport(adURL, report.viewDuration, report.viewEffectiveness);
		}
		catch(Exception e) {
			Debug.Log ("ERROR SubmitViewReport => " + e);
		}
	}
}
