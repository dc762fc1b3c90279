/*
 * Keeps per-device ad event counters in PlayerPrefs, reports them as JSON, and offers Base64 gzip
 * helpers and a reflection check for which ad adapter classes are compiled in. The three save
 * methods each add one to a counter whose key encodes the event kind, network, placeholder,
 * scene-session flag and failover flag. getQueueEventStats rebuilds those same keys for every enum
 * combination and gathers the non-zero ones into an "eventStats" array. resetQueueEventStats
 * subtracts such a snapshot from the stored counters once it has been sent, and
 * resetAllQueueEventStats zeroes every counter. All four key builders must produce identical
 * strings, or counts are written under one key and read under another.
 */
using System;
using System.IO;
using Unity.IO.Compression;
using UnityEngine;
using SimpleJSON;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

/// <summary>
/// Adnetwork utils for analytics and other utils
/// </summary>
public class CAAdnetworkUtils {
	#region Analytics Data

	// separators
	private const string TAG_SEPARATOR = "_";
	/// <summary>
	/// These pieces are joined into every counter key. Changing any of them, or the order they are
	/// joined in, leaves counts saved earlier under the old key unread and never reset.
	/// </summary>
	private const string TAG_REQUEST = "Req";
	private const string TAG_IMPRESSION = "Imp";
	private const string TAG_CLICK = "Clk";
	private const string TAG_NETWORK_TYPE = "AdNetworkType";
	private const string TAG_SCENE_ID = "SceneType";
	private const string TAG_ISFAILOVER = "FO";
	private const string TAG_SCENE_SESSION = "SS";

	// json tags
	private const string JSON_ADID = "adID";
	/// <summary>
	/// Field names of each eventStats entry. resetQueueEventStats reads these same names back from
	/// the snapshot to rebuild the counter keys, so both sides must use the same set.
	/// </summary>
	private const string JSON_SCENE_ID = "sceneID";
	private const string JSON_REQUEST = "request";
	private const string JSON_IMPRESSION = "impression";
	private const string JSON_CLICK = "click";
	private const string JSON_FAILOVER = "failover";
	private const string JSON_SCENE_SESSION = "scenesession";

	/// <summary>
	/// To Save Adnetwork request event to preferences
	/// </summary>
	/// <param name="adNetwork"></param>
	/// <param name="isSceneSession"></param>
	public static void saveAdNetworkRequest (AdNetwork adNetwork, bool isSceneSession) {

		// Example: a request from a network whose enum value is 3, shown for placeholder 2, inside
		// a scene session and not as failover, is counted under
		// Req_AdNetworkType_3_SceneType_2_SS_1_FO_0.
		string key = TAG_REQUEST + TAG_SEPARATOR + TAG_NETWORK_TYPE + TAG_SEPARATOR + (int)adNetwork.networkName + TAG_SEPARATOR +
			TAG_SCENE_ID + TAG_SEPARATOR + (int)adNetwork.shownForPlaceholder + TAG_SEPARATOR + TAG_SCENE_SESSION + TAG_SEPARATOR +
			(isSceneSession ? 1 : 0) + TAG_SEPARATOR + TAG_ISFAILOVER + TAG_SEPARATOR + (adNetwork.isFailOver ? 1 : 0);

		// Read, add one, write back; a key that does not exist yet reads as 0, so the first event
		// stores 1. Unity keeps the new value in memory until PlayerPrefs.Save or a normal quit
		// writes it to disk.
		int count = PlayerPrefs.GetInt(key, 0);
		PlayerPrefs.SetInt(key, count + 1);
	}

	/// <summary>
	/// To Save Adnetwork impression event to preferences
	/// </summary>
	/// <param name="adNetwork"></param>
	/// <param name="isSceneSession"></param>
	public static void saveAdNetworkImpression (AdNetwork adNetwork, bool isSceneSession) {

		// Same key layout as requests, but with the Imp prefix; getQueueEventStats reports this
		// counter as the impression field.
		string key = TAG_IMPRESSION + TAG_SEPARATOR + TAG_NETWORK_TYPE + TAG_SEPARATOR + (int)adNetwork.networkName + TAG_SEPARATOR +
			TAG_SCENE_ID + TAG_SEPARATOR + (int)adNetwork.shownForPlaceholder + TAG_SEPARATOR + TAG_SCENE_SESSION + TAG_SEPARATOR +
			(isSceneSession ? 1 : 0) + TAG_SEPARATOR + TAG_ISFAILOVER + TAG_SEPARATOR + (adNetwork.isFailOver ? 1 : 0);

		int count = PlayerPrefs.GetInt(key, 0);
		PlayerPrefs.SetInt(key, count + 1);
	}

	/// <summary>
	/// To Save Adnetwork click event to preferences
	/// </summary>
	/// <param name="adNetwork"></param>
	/// <param name="isSceneSession"></param>
	public static void saveAdNetworkClick (AdNetwork adNetwork, bool isSceneSession) {

		// Same key layout with the Clk prefix; reported as the click field.
		string key = TAG_CLICK + TAG_SEPARATOR + TAG_NETWORK_TYPE + TAG_SEPARATOR + (int)adNetwork.networkName + TAG_SEPARATOR +
			TAG_SCENE_ID + TAG_SEPARATOR + (int)adNetwork.shownForPlaceholder + TAG_SEPARATOR + TAG_SCENE_SESSION + TAG_SEPARATOR +
			(isSceneSession ? 1 : 0) + TAG_SEPARATOR + TAG_ISFAILOVER + TAG_SEPARATOR + (adNetwork.isFailOver ? 1 : 0);

		int count = PlayerPrefs.GetInt(key, 0);
		PlayerPrefs.SetInt(key, count + 1);
	}

	/// <summary>
	/// To get the event count stored in preference from game launch to till
	/// </summary>
	/// <returns>The queue event count.</returns>
	public static JSONClass getQueueEventStats () {

		// Holds the snapshot returned to the caller. If every counter is zero, no entry is written
		// into it.
		JSONClass queueEventJson = new JSONClass();

		// j advances only when an entry is written, so the eventStats array fills indices 0, 1, 2
		// and so on with no gaps.
		int j = 0;

		// Only current enum values are visited, so counts saved under an int that is no longer a
		// member of either enum are never reported.
		foreach (AdNetworkName adNetworkName in Enum.GetValues(typeof(AdNetworkName))) {
            foreach (PlaceholderName sceneTypeName in Enum.GetValues(typeof(PlaceholderName))) {

				// Each prefix stops right after "SS_"; the four blocks below append the
				// scene-session digit, then "_FO_" and the failover digit, to match the key
				// written by the save methods.
				string requestKeyString = TAG_REQUEST + TAG_SEPARATOR + TAG_NETWORK_TYPE + TAG_SEPARATOR + (int)adNetworkName +
					TAG_SEPARATOR + TAG_SCENE_ID + TAG_SEPARATOR + (int)sceneTypeName + TAG_SEPARATOR + TAG_SCENE_SESSION + TAG_SEPARATOR;
				string impressionKeyString = TAG_IMPRESSION + TAG_SEPARATOR + TAG_NETWORK_TYPE + TAG_SEPARATOR + (int)adNetworkName +
					TAG_SEPARATOR + TAG_SCENE_ID + TAG_SEPARATOR + (int)sceneTypeName + TAG_SEPARATOR + TAG_SCENE_SESSION + TAG_SEPARATOR;
				string clickKeyString = TAG_CLICK + TAG_SEPARATOR + TAG_NETWORK_TYPE + TAG_SEPARATOR + (int)adNetworkName + 
					TAG_SEPARATOR + TAG_SCENE_ID + TAG_SEPARATOR + (int)sceneTypeName + TAG_SEPARATOR + TAG_SCENE_SESSION + TAG_SEPARATOR;

				// First combination: scene session 0, failover 0.
				int reqCount = PlayerPrefs.GetInt(requestKeyString + 0 + TAG_SEPARATOR + TAG_ISFAILOVER + TAG_SEPARATOR + 0, 0);
				int impCount = PlayerPrefs.GetInt(impressionKeyString + 0 + TAG_SEPARATOR + TAG_ISFAILOVER + TAG_SEPARATOR + 0, 0);
				int clickCount = PlayerPrefs.GetInt(clickKeyString + 0 + TAG_SEPARATOR + TAG_ISFAILOVER + TAG_SEPARATOR + 0, 0);

				// An entry is written only if at least one of the three counts is non-zero. It
				// records its scene-session and failover digits so that resetQueueEventStats can
				// rebuild exactly this key.
				if (impCount > 0 || reqCount > 0 || clickCount > 0) {
					queueEventJson["eventStats"][j][JSON_ADID].AsInt = (int)adNetworkName;
					queueEventJson["eventStats"][j][JSON_SCENE_ID].AsInt = (int)sceneTypeName;
					queueEventJson["eventStats"][j][JSON_REQUEST].AsInt = reqCount;
					queueEventJson["eventStats"][j][JSON_IMPRESSION].AsInt = impCount;
					queueEventJson["eventStats"][j][JSON_CLICK].AsInt = clickCount;
					queueEventJson["eventStats"][j][JSON_SCENE_SESSION].AsInt = 0;
					queueEventJson["eventStats"][j][JSON_FAILOVER].AsInt = 0;
					j += 1;
				}

				// Second combination: scene session 1, failover 0.
				reqCount = PlayerPrefs.GetInt(requestKeyString + 1 + TAG_SEPARATOR + TAG_ISFAILOVER + TAG_SEPARATOR + 0, 0);
				impCount = PlayerPrefs.GetInt(impressionKeyString + 1 + TAG_SEPARATOR + TAG_ISFAILOVER + TAG_SEPARATOR + 0, 0);
				clickCount = PlayerPrefs.GetInt(clickKeyString + 1 + TAG_SEPARATOR + TAG_ISFAILOVER + TAG_SEPARATOR + 0, 0);

				if (impCount > 0 || reqCount > 0 || clickCount > 0) {
					queueEventJson["eventStats"][j][JSON_ADID].AsInt = (int)adNetworkName;
					queueEventJson["eventStats"][j][JSON_SCENE_ID].AsInt = (int)sceneTypeName;
					queueEventJson["eventStats"][j][JSON_REQUEST].AsInt = reqCount;
					queueEventJson["eventStats"][j][JSON_IMPRESSION].AsInt = impCount;
					queueEventJson["eventStats"][j][JSON_CLICK].AsInt = clickCount;
					queueEventJson["eventStats"][j][JSON_SCENE_SESSION].AsInt = 1;
					queueEventJson["eventStats"][j][JSON_FAILOVER].AsInt = 0;
					j += 1;
				}

				// Third combination: scene session 0, failover 1.
				reqCount = PlayerPrefs.GetInt(requestKeyString + 0 + TAG_SEPARATOR + TAG_ISFAILOVER + TAG_SEPARATOR + 1, 0);
				impCount = PlayerPrefs.GetInt(impressionKeyString + 0 + TAG_SEPARATOR + TAG_ISFAILOVER + TAG_SEPARATOR + 1, 0);
				clickCount = PlayerPrefs.GetInt(clickKeyString + 0 + TAG_SEPARATOR + TAG_ISFAILOVER + TAG_SEPARATOR + 1, 0);

				if (impCount > 0 || reqCount > 0 || clickCount > 0) {
					queueEventJson["eventStats"][j][JSON_ADID].AsInt = (int)adNetworkName;
					queueEventJson["eventStats"][j][JSON_SCENE_ID].AsInt = (int)sceneTypeName;
					queueEventJson["eventStats"][j][JSON_REQUEST].AsInt = reqCount;
					queueEventJson["eventStats"][j][JSON_IMPRESSION].AsInt = impCount;
					queueEventJson["eventStats"][j][JSON_CLICK].AsInt = clickCount;
					queueEventJson["eventStats"][j][JSON_SCENE_SESSION].AsInt = 0;
					queueEventJson["eventStats"][j][JSON_FAILOVER].AsInt = 1;
					j += 1;
				}

				// Fourth combination: scene session 1, failover 1. One network and placeholder
				// pair can therefore produce up to four entries.
				reqCount = PlayerPrefs.GetInt(requestKeyString + 1 + TAG_SEPARATOR + TAG_ISFAILOVER + TAG_SEPARATOR + 1, 0);
				impCount = PlayerPrefs.GetInt(impressionKeyString + 1 + TAG_SEPARATOR + TAG_ISFAILOVER + TAG_SEPARATOR + 1, 0);
				clickCount = PlayerPrefs.GetInt(clickKeyString + 1 + TAG_SEPARATOR + TAG_ISFAILOVER + TAG_SEPARATOR + 1, 0);

				if (impCount > 0 || reqCount > 0 || clickCount > 0) {
					queueEventJson["eventStats"][j][JSON_ADID].AsInt = (int)adNetworkName;
					queueEventJson["eventStats"][j][JSON_SCENE_ID].AsInt = (int)sceneTypeName;
					queueEventJson["eventStats"][j][JSON_REQUEST].AsInt = reqCount;
					queueEventJson["eventStats"][j][JSON_IMPRESSION].AsInt = impCount;
					queueEventJson["eventStats"][j][JSON_CLICK].AsInt = clickCount;
					queueEventJson["eventStats"][j][JSON_SCENE_SESSION].AsInt = 1;
					queueEventJson["eventStats"][j][JSON_FAILOVER].AsInt = 1;
					j += 1;
				}
			}
		}

		// Reading does not change any counter. After the data is delivered, pass this same object
		// to resetQueueEventStats so that only the sent amounts are removed.
		return queueEventJson;
	}

	/// <summary>
	/// To reset Ad network request count
	/// </summary>
	public static void resetAllQueueEventStats () {

		// Loop through each Ad network & scene
		foreach (AdNetworkName adNetworkName in Enum.GetValues(typeof(AdNetworkName))) {
			// For every network and placeholder pair, all twelve keys are set to zero: three event
			// kinds times four flag combinations.
			foreach (PlaceholderName sceneTypeName in Enum.GetValues(typeof(PlaceholderName))) {
                
                string requestKeyString = TAG_REQUEST + TAG_SEPARATOR + TAG_NETWORK_TYPE + TAG_SEPARATOR + (int)adNetworkName +
                    TAG_SEPARATOR + TAG_SCENE_ID + TAG_SEPARATOR + (int)sceneTypeName + TAG_SEPARATOR + TAG_SCENE_SESSION + TAG_SEPARATOR;
                string impressionKeyString = TAG_IMPRESSION + TAG_SEPARATOR + TAG_NETWORK_TYPE + TAG_SEPARATOR + (int)adNetworkName +
                    TAG_SEPARATOR + TAG_SCENE_ID + TAG_SEPARATOR + (int)sceneTypeName + TAG_SEPARATOR + TAG_SCENE_SESSION + TAG_SEPARATOR;
                string clickKeyString = TAG_CLICK + TAG_SEPARATOR + TAG_NETWORK_TYPE + TAG_SEPARATOR + (int)adNetworkName +
                    TAG_SEPARATOR + TAG_SCENE_ID + TAG_SEPARATOR + (int)sceneTypeName + TAG_SEPARATOR + TAG_SCENE_SESSION + TAG_SEPARATOR;
                
                // SetInt creates each key even if no event was ever saved for it, rather than
                // deleting the key.
                PlayerPrefs.SetInt(requestKeyString + 0 + TAG_SEPARATOR + TAG_ISFAILOVER + TAG_SEPARATOR + 0, 0);
				PlayerPrefs.SetInt(impressionKeyString + 0 + TAG_SEPARATOR + TAG_ISFAILOVER + TAG_SEPARATOR + 0, 0);
				PlayerPrefs.SetInt(clickKeyString + 0 + TAG_SEPARATOR + TAG_ISFAILOVER + TAG_SEPARATOR + 0, 0);
                
                PlayerPrefs.SetInt(requestKeyString + 0 + TAG_SEPARATOR + TAG_ISFAILOVER + TAG_SEPARATOR + 1, 0);
				PlayerPrefs.SetInt(impressionKeyString + 0 + TAG_SEPARATOR + TAG_ISFAILOVER + TAG_SEPARATOR + 1, 0);
				PlayerPrefs.SetInt(clickKeyString + 0 + TAG_SEPARATOR + TAG_ISFAILOVER + TAG_SEPARATOR + 1, 0);

				PlayerPrefs.SetInt(requestKeyString + 1 + TAG_SEPARATOR + TAG_ISFAILOVER + TAG_SEPARATOR + 0, 0);
				PlayerPrefs.SetInt(impressionKeyString + 1 + TAG_SEPARATOR + TAG_ISFAILOVER + TAG_SEPARATOR + 0, 0);
				PlayerPrefs.SetInt(clickKeyString + 1 + TAG_SEPARATOR + TAG_ISFAILOVER + TAG_SEPARATOR + 0, 0);
                
                PlayerPrefs.SetInt(requestKeyString + 1 + TAG_SEPARATOR + TAG_ISFAILOVER + TAG_SEPARATOR + 1, 0);
				PlayerPrefs.SetInt(impressionKeyString + 1 + TAG_SEPARATOR + TAG_ISFAILOVER + TAG_SEPARATOR + 1, 0);
				PlayerPrefs.SetInt(clickKeyString + 1 + TAG_SEPARATOR + TAG_ISFAILOVER + TAG_SEPARATOR + 1, 0);
            }
		}
	}

	/// <summary>
	/// To reset Ad network event queue
	/// </summary>
	/// <param name="strJson">Queue event json</param>
	public static void resetQueueEventStats (JSONClass strJson) {

		// Each snapshot entry points back to one flag combination. Its fields rebuild the three
		// keys in the same order the save methods use.
		for (int i = 0; i < strJson["eventStats"].Count; i++) {
            // get preference key
            string requestKeyString = TAG_REQUEST + TAG_SEPARATOR + TAG_NETWORK_TYPE + TAG_SEPARATOR + 
                                            (string)strJson["eventStats"][i][JSON_ADID] + TAG_SEPARATOR + TAG_SCENE_ID + TAG_SEPARATOR + 
                                            strJson["eventStats"][i][JSON_SCENE_ID].AsInt + TAG_SEPARATOR +
                                            TAG_SCENE_SESSION + TAG_SEPARATOR + strJson["eventStats"][i][JSON_SCENE_SESSION].AsInt +
                                            TAG_SEPARATOR + TAG_ISFAILOVER + TAG_SEPARATOR + strJson["eventStats"][i][JSON_FAILOVER].AsInt;

            // As in the request key, the ad id is taken as the node's string. For a value written
            // with AsInt, this gives the same digits the save methods produce.
            string impressionKeyString = TAG_IMPRESSION + TAG_SEPARATOR + TAG_NETWORK_TYPE + TAG_SEPARATOR +
                                            (string)strJson["eventStats"][i][JSON_ADID] + TAG_SEPARATOR + TAG_SCENE_ID + TAG_SEPARATOR +
                                            strJson["eventStats"][i][JSON_SCENE_ID].AsInt + TAG_SEPARATOR +
                                            TAG_SCENE_SESSION + TAG_SEPARATOR + strJson["eventStats"][i][JSON_SCENE_SESSION].AsInt +
                                            TAG_SEPARATOR + TAG_ISFAILOVER + TAG_SEPARATOR + strJson["eventStats"][i][JSON_FAILOVER].AsInt;

            string clickKeyString = TAG_CLICK + TAG_SEPARATOR + TAG_NETWORK_TYPE + TAG_SEPARATOR +
                                            (string)strJson["eventStats"][i][JSON_ADID] + TAG_SEPARATOR + TAG_SCENE_ID + TAG_SEPARATOR +
                                            strJson["eventStats"][i][JSON_SCENE_ID].AsInt + TAG_SEPARATOR +
                                            TAG_SCENE_SESSION + TAG_SEPARATOR + strJson["eventStats"][i][JSON_SCENE_SESSION].AsInt +
                                            TAG_SEPARATOR + TAG_ISFAILOVER + TAG_SEPARATOR + strJson["eventStats"][i][JSON_FAILOVER].AsInt;
            
            // get value from preference
            int reqCount = PlayerPrefs.GetInt(requestKeyString, 0);
			int impCount = PlayerPrefs.GetInt(impressionKeyString, 0);
            int clickCount = PlayerPrefs.GetInt(clickKeyString, 0);

            // save the difference
			if (reqCount > 0) {
				// Subtracting the sent amount keeps events recorded after the snapshot. Example:
				// the stored count is 7 and the snapshot sent 5, so 2 remain. A counter that is
				// already 0 is left untouched.
				PlayerPrefs.SetInt(requestKeyString, reqCount - strJson["eventStats"][i][JSON_REQUEST].AsInt);
			}
            if (impCount > 0) {
                PlayerPrefs.SetInt(impressionKeyString, impCount - strJson["eventStats"][i][JSON_IMPRESSION].AsInt);
            }
			if (clickCount > 0) {
				PlayerPrefs.SetInt(clickKeyString, clickCount - strJson["eventStats"][i][JSON_CLICK].AsInt);
			}
		}
	}

	// Function to compress the Json string data
	public static string CompressJson (string text) {

		// The text is encoded as UTF-8, which the StreamReader in UnZip decodes by default.
		byte[] textBytes = Encoding.UTF8.GetBytes(text);

		// compress
		MemoryStream ms = new MemoryStream();
		// The true argument keeps ms open after the using block disposes the GZipStream. Disposing
		// flushes the last compressed bytes, and ms must stay readable so they can be copied out
		// below.
		using (GZipStream zipStream = new GZipStream(ms, CompressionMode.Compress, true)) {
			zipStream.Write(textBytes, 0, textBytes.Length);
		}

		// read back the compressed bytes
		ms.Position = 0;
		// The buffer is sized to the stream length, and the bytes are returned as Base64 so the
		// result can travel as plain text.
		byte[] compressedBytes = new byte[ms.Length];
		ms.Read(compressedBytes, 0, compressedBytes.Length);

		// convert to string
		return Convert.ToBase64String(compressedBytes);
	}

	// Function to uncompressed the Json string data
	public static string UnZip (string value) {

		// convert to string to byte[]
		byte[] compressedBytes = Convert.FromBase64String(value.Trim());

		string uncompressed = String.Empty;

		// The input to decompress is assembled in memory: a fixed eight-byte prefix first, then
		// the decoded bytes.
		using (MemoryStream ms = new MemoryStream()) {

			// adding to memory stream
			ms.Write(new byte[] { 0x1F, 0x8B, 0x08, 0x00, 0x00, 0x00, 0x00, 0x00, }, 0, 8);
			// The decoded bytes follow the prefix. Rewinding to 0 makes the decompressor start
			// reading at the prefix, not at the end of the stream.
			ms.Write(compressedBytes, 0, compressedBytes.Length);
			ms.Position = 0;

			// read it
			using (GZipStream zs = new GZipStream(ms, CompressionMode.Decompress)) {
				// StreamReader defaults to UTF-8, the encoding CompressJson used. Input that is
				// not valid Base64 throws before this point, in Convert.FromBase64String.
				using (StreamReader reader = new StreamReader(zs)) {
					uncompressed = reader.ReadToEnd ();
				}
			}
		}
		return uncompressed;
	}

	/// <summary>
	/// This method is used to decode any string encoded to BASE64
	/// </summary>
	/// <param name="encodedData">The string that is to be decoded to BASE64</param>
	/// <returns></returns>
	public static string DecodeFrom64 (string encodedData) {

		// The decoded bytes are read as UTF-8. Input that is not valid Base64 throws
		// FormatException.
		byte[] decodedBytes = Convert.FromBase64String(encodedData);
		return Encoding.UTF8.GetString(decodedBytes);
	}

	/// <summary>
	/// Get list of Ad networks integrated by user
	/// </summary>
	/// <param name="exileAdNetworkList">Excluded Ad networks</param>
	/// <returns></returns>
	public static ArrayList getIntegratedAdNetworksList (List<int> exileAdNetworkList) {

		// To send Ad network list
		int[] exileAdNetworks = exileAdNetworkList.Distinct().ToArray();
		// Collects ids that the caller asked to exclude and that are also not found as compiled
		// classes.
		List<int> exclAdNetworkList = new List<int>();
		JSONClass jDAdNetworkList = new JSONClass();

		// Position of the next appAdnetwork entry, advanced only for integrated networks so the
		// array stays contiguous.
		int index = 0;
		foreach (AdNetworkName adNetworkName in Enum.GetValues(typeof(AdNetworkName))) {

			// class holder
			Type cTypeAds = null;
			// Starts false, so an enum value with no case below is always treated as not
			// integrated.
			bool isIntegrated = false;

			// Check whether the Ad network class is present
			switch (adNetworkName)
			{
				// admob interstitial
				case AdNetworkName.ADMOBINTERSTITIAL:
					// Type.GetType with a plain class name searches only the calling assembly and
					// mscorlib. An adapter therefore counts as integrated only if a class with
					// exactly this name, outside any namespace, is compiled into the same
					// assembly.
					cTypeAds = Type.GetType("CAAdmobInterstitial");
					if (cTypeAds != null) {
						isIntegrated = true;
					}
					break;
				// admob rewarded video
				case AdNetworkName.ADMOBREWARDEDVIDEO:
					cTypeAds = Type.GetType("CAAdmobRewardedVideo");
					if (cTypeAds != null) {
						isIntegrated = true;
					}
					break;
				// admob banner
				case AdNetworkName.ADMOBBANNER:
					cTypeAds = Type.GetType("CAAdmobBannerAd");
					if (cTypeAds != null) {
						isIntegrated = true;
					}
					break;
				// admob native ad
				case AdNetworkName.ADMOBNATIVEAD:
					cTypeAds = Type.GetType("CAAdmobNative");
					if (cTypeAds != null) {
						isIntegrated = true;
					}
					break;
				// consoliads interstitial
				case AdNetworkName.CONSOLIADS:
					// This maps to CAInterstitial, the adapter class defined with this code.
					cTypeAds = Type.GetType("CAInterstitial");
					if (cTypeAds != null) {
						isIntegrated = true;
					}
					break;
				// consoliads rewarded video
				case AdNetworkName.CONSOLIADSREWARDEDVIDEO:
					cTypeAds = Type.GetType("CARewardedVideo");
					if (cTypeAds != null) {
						isIntegrated = true;
					}
					break;
				// unityads interstitial
				case AdNetworkName.UNITYADS:
					cTypeAds = Type.GetType("CAUnityAds");
					if (cTypeAds != null) {
						isIntegrated = true;
					}
					break;
				// unityads rewarded video
				case AdNetworkName.UNITYADSREWARDEDVIDEO:
					cTypeAds = Type.GetType("CAUnityAdsRewardedVideo");
					if (cTypeAds != null) {
						isIntegrated = true;
					}
					break;
				// supersonic interstitial
				case AdNetworkName.SUPERSONICINTERSTITIAL:
					cTypeAds = Type.GetType("CASupersonicInterstitial");
					if (cTypeAds != null) {
						isIntegrated = true;
					}
					break;
				// supersonic offerwall
				case AdNetworkName.SUPERSONICOFFERWALL:
					cTypeAds = Type.GetType("CASupersonicOfferwall");
					if (cTypeAds != null) {
						isIntegrated = true;
					}
					break;
				// supersonic rewarded video
				case AdNetworkName.SUPERSONICREWARDEDVIDEO:
					cTypeAds = Type.GetType("CASupersonicRewardedVideo");
					if (cTypeAds != null) {
						isIntegrated = true;
					}
					break;
				// applovin interstitial
				case AdNetworkName.APPLOVININTERSTITIAL:
					cTypeAds = Type.GetType("CAApplovinInterstitial");
					if (cTypeAds != null) {
						isIntegrated = true;
					}
					break;
				// applovin rewarded video
				case AdNetworkName.APPLOVINREWARDEDVIDEO:
					cTypeAds = Type.GetType("CAApplovinRewardedVideo");
					if (cTypeAds != null) {
						isIntegrated = true;
					}
					break;
				// applovin banner
				case AdNetworkName.APPLOVINBANNER:
					cTypeAds = Type.GetType("CAApplovinBannerAd");
					if (cTypeAds != null) {
						isIntegrated = true;
					}
					break;
				// chartboost interstitial
				case AdNetworkName.CHARTBOOST:
					cTypeAds = Type.GetType("CAChartBoost");
					if (cTypeAds != null) {
						isIntegrated = true;
					}
					break;
				// chartboost rewarded video
				case AdNetworkName.CHARTBOOSTREWARDEDVIDEO:
					cTypeAds = Type.GetType("CAChartBoostRewardedVideo");
					if (cTypeAds != null) {
						isIntegrated = true;
					}
					break;
				// chartboost more apps
				case AdNetworkName.CHARTBOOSTMOREAPPS:
					cTypeAds = Type.GetType("CAChartBoostMoreApps");
					if (cTypeAds != null) {
						isIntegrated = true;
					}
					break;
				// revmob interstitial
				case AdNetworkName.REVMOBFULLSCREEN:
					cTypeAds = Type.GetType("CARevmobFullScreen");
					if (cTypeAds != null) {
						isIntegrated = true;
					}
					break;
				// revmob video
				case AdNetworkName.REVMOBVIDEO:
					cTypeAds = Type.GetType("CARevmobVideo");
					if (cTypeAds != null) {
						isIntegrated = true;
					}
					break;
				// revmob rewarded video
				case AdNetworkName.REVMOBREWARDEDVIDEO:
					cTypeAds = Type.GetType("CARevmobRewardedVideo");
					if (cTypeAds != null) {
						isIntegrated = true;
					}
					break;
				// adcolony interstitial
				case AdNetworkName.ADCOLONY:
					cTypeAds = Type.GetType("CAAdColonyInterstitial");
					if (cTypeAds != null) {
						isIntegrated = true;
					}
					break;
				// adcolony rewarded video
				case AdNetworkName.ADCOLONYREWARDEDVIDEO:
					cTypeAds = Type.GetType("CAAdColonyRewardedVideo");
					if (cTypeAds != null) {
						isIntegrated = true;
					}
					break;
				// tapjoy interstitial
				case AdNetworkName.TAPJOYADS:
					cTypeAds = Type.GetType("CATapJoyAds");
					if (cTypeAds != null) {
						isIntegrated = true;
					}
					break;
				// leadbolt interstitial
				case AdNetworkName.LEADBOLTINTERSTITIAL:
					cTypeAds = Type.GetType("CALeadboltInterstitial");
					if (cTypeAds != null) {
						isIntegrated = true;
					}
					break;
				// leadbolt rewarded video
				case AdNetworkName.LEADBOLTREWARDEDVIDEO:
					cTypeAds = Type.GetType("CALeadboltRewardedVideo");
					if (cTypeAds != null) {
						isIntegrated = true;
					}
					break;
				// heyzap interstitial
				case AdNetworkName.HEYZAPINTERSTITIAL:
					cTypeAds = Type.GetType("CAHeyzapInterstitial");
					if (cTypeAds != null) {
						isIntegrated = true;
					}
					break;
				// heyzap video
				case AdNetworkName.HEYZAPVIDEO:
					cTypeAds = Type.GetType("CAHeyzapVideo");
					if (cTypeAds != null) {
						isIntegrated = true;
					}
					break;
				// vungle ads
				case AdNetworkName.VUNGLEADS:
					cTypeAds = Type.GetType("CAVungleAds");
					if (cTypeAds != null) {
						isIntegrated = true;
					}
					break;
				// mobvista interstitial
				case AdNetworkName.MOBVISTAINTERSTITIAL:
					cTypeAds = Type.GetType("CAMVInterstitial");
					if (cTypeAds != null) {
						isIntegrated = true;
					}
					break;
				// mobvista rewarded video
				case AdNetworkName.MOBVISTAREWARDEDVIDEO:
					cTypeAds = Type.GetType("CAMVRewardedVideo");
					if (cTypeAds != null) {
						isIntegrated = true;
					}
					break;
				// facebook interstitial
				case AdNetworkName.FACEBOOKINTERSTITIAL:
					cTypeAds = Type.GetType("CAFacebookInterstitial");
					if (cTypeAds != null) {
						isIntegrated = true;
					}
					break;
				// facebook rewarded video
				case AdNetworkName.FACEBOOKREWARDEDVIDEO:
					cTypeAds = Type.GetType("CAFacebookRewardedVideo");
					if (cTypeAds != null) {
						isIntegrated = true;
					}
					break;
				// facebook banner
				case AdNetworkName.FACEBOOKBANNER:
					cTypeAds = Type.GetType("CAFacebookBannerAd");
					if (cTypeAds != null) {
						isIntegrated = true;
					}
					break;
				// facebook native ad
				case AdNetworkName.FACEBOOKNATIVE:
					cTypeAds = Type.GetType("CAFacebookNative");
					if (cTypeAds != null) {
						isIntegrated = true;
					}
					break;
				// startapp interstitial
				case AdNetworkName.STARTAPPINTERSTITIAL:
					cTypeAds = Type.GetType("CAStartAppInterstitial");
					if (cTypeAds != null) {
						isIntegrated = true;
					}
					break;
				// startapp rewarded video
				case AdNetworkName.STARTAPPREWARDEDVIDEO:
					cTypeAds = Type.GetType("CAStartAppRewardedVideo");
					if (cTypeAds != null) {
						isIntegrated = true;
					}
					break;
				// kidoz interstitial
				case AdNetworkName.KIDOZINTERSTITIAL:
					cTypeAds = Type.GetType("CAKidozInterstitial");
					if (cTypeAds != null) {
						isIntegrated = true;
					}
					break;
				// kidoz rewarded video
				case AdNetworkName.KIDOZREWARDEDVIDEO:
					cTypeAds = Type.GetType("CAKidozRewardedVideo");
					if (cTypeAds != null) {
						isIntegrated = true;
					}
					break;
				// mopub interstitial
				case AdNetworkName.MOPUBINTERSTITIAL:
					cTypeAds = Type.GetType("CAMopubInterstitial");
					if (cTypeAds != null) {
						isIntegrated = true;
					}
					break;
				// mopub rewarded video
				case AdNetworkName.MOPUBREWARDEDVIDEO:
					cTypeAds = Type.GetType("CAMopubRewardedVideo");
					if (cTypeAds != null) {
						isIntegrated = true;
					}
					break;
				// Inmobi interstitial
				case AdNetworkName.INMOBIINTERSTITIAL:
					cTypeAds = Type.GetType("CAInmobiInterstitial");
					if (cTypeAds != null) {
						isIntegrated = true;
					}
					break;
				// Inmobi rewarded video
				case AdNetworkName.INMOBIREWARDEDVIDEO:
					cTypeAds = Type.GetType("CAInmobiRewardedVideo");
					if (cTypeAds != null) {
						isIntegrated = true;
					}
					break;
				// Mobfox interstitial
				case AdNetworkName.MOBFOXINTERSTITIAL:
					cTypeAds = Type.GetType("CAMobfoxInterstitial");
					if (cTypeAds != null) {
						isIntegrated = true;
					}
					break;
				// Mobfox rewarded video
				case AdNetworkName.MOBFOXREWARDEDVIDEO:
					cTypeAds = Type.GetType("CAMobfoxRewardedVideo");
					if (cTypeAds != null) {
						isIntegrated = true;
					}
					break;
				// MyTarget interstitial
				case AdNetworkName.MYTARGETINTERSTITIAL:
					cTypeAds = Type.GetType("CAMyTargetInterstitial");
					if (cTypeAds != null) {
						isIntegrated = true;
					}
					break;
				// Ogury interstitial
				case AdNetworkName.OGURYINTERSTITIAL:
					cTypeAds = Type.GetType("CAOguryInterstitial");
					if (cTypeAds != null) {
						isIntegrated = true;
					}
					break;
				// Ogury rewarded video
				case AdNetworkName.OGURYREWARDEDVIDEO:
					cTypeAds = Type.GetType("CAOguryRewardedVideo");
					if (cTypeAds != null) {
						isIntegrated = true;
					}
					break;
				// Inmobi banner
				case AdNetworkName.INMOBIBANNERAD:
					cTypeAds = Type.GetType("CAInmobiBannerAd");
					if (cTypeAds != null) {
						isIntegrated = true;
					}
					break;

				// MyTarget banner
				case AdNetworkName.MYTARGETBANNERAD:
					cTypeAds = Type.GetType("CAMyTargetBannerAd");
					if (cTypeAds != null) {
						isIntegrated = true;
					}
					break;
			}

			// Integrated networks are listed with isAdavailable set to 1, whether or not they also
			// appear in the exclusion list.
			if (isIntegrated) {
				jDAdNetworkList["appAdnetwork"][index][JSON_ADID].AsInt = (int)adNetworkName;
				jDAdNetworkList["appAdnetwork"][index]["isAdavailable"].AsInt = 1;
				index += 1;
			}
			else if (exileAdNetworks.Contains ((int)adNetworkName)) {
				// A network lands here only when it is absent as a class and its id appears in the
				// caller's list. Example: with [5, 5, 9], where 5 is integrated and 9 is not, only
				// 9 is added.
				exclAdNetworkList.Add ((int)adNetworkName);
			}
		}
		// Callers must unpack by position: index 0 is the List<int> of excluded ids and index 1 is
		// the JSONClass holding appAdnetwork.
		ArrayList adNetList = new ArrayList();
		adNetList.Add(exclAdNetworkList);
		adNetList.Add(jDAdNetworkList);
		return adNetList;
	}
	#endregion Analytics Data
}
