/*
 * Holds the ad network keys and ids for three stores as strings that can be edited in the
 * Inspector. There is one block per store, told apart by the gp, am and as prefixes and labelled
 * by a Header. Each block repeats the same list of network keys, except that the Amazon block has
 * no more-apps or rate-us URL.
 */
using System;
using UnityEngine;

/// <summary>
/// Serializable lets Unity save these fields and show them in the Inspector when the class is held
/// in a serialized field of a MonoBehaviour or ScriptableObject.
/// </summary>
[Serializable]
public class CAAdIDList
{
	/// <summary>
	/// Header only draws a label above the next field in the Inspector and does not change the
	/// data.
	/// </summary>
	[Header("Google Play: Ad Keys")]
	public string			gpMoreAppsURL;
	public string			gpRateUsURL;
	public string			gpConsoliadsAppKey;
	public string			gpChartboostAppID;
	public string			gpChartboostAppSignature;
	public string			gpAdmobAppID;
	public string			gpAdmobBannerAdUnitID;
	public string			gpAdmobInterstitialAdUnitID;
	public string			gpAdmobRewardedVideoAdUnitID;
	public string			gpAdmobNativeAdUnitID;
	public string			gpLeadboltAppKey;
	public string			gpHeyzapID;
	public string			gpRevmobMediaID;
	public string			gpUnityadsAppID;
	public string			gpAdcolonyAppID;
	public string			gpAdcolonyZoneID;
	public string			gpSupersonicAppKey;
	public string			gpApplovinID;
	public string			gpVungleID;
	public string			gpTapJoyID;
	public string			gpTapJoyPlacement;
	public string			gpMobVistaAppID;
	public string			gpMobVistaAppKey;							
	public string			gpMobVistaInterstitialID;
	public string			gpMobVistaVideoID;
	public string 			gpFacebookInterstitialUnitId;
	public string 			gpFacebookRewardedUnitId;
	public string			gpStartappDeveloperId;
	public string			gpStartappApplicationId;
	public string			gpKidozPubId;
	public string			gpKidozSecToken;
	public string			gpMopubIntesrstialAdUnit;
	public string			gpMopubRewardedAdUnit;
	public string			gpVunglePlacementName;

    /// <summary>
    /// Field order sets the Inspector order, so a new key is best added at the same position in
    /// each of the three blocks to keep them aligned.
    /// </summary>
    [Header("Amazon Ad Keys")]
	public string			amConsoliadsAppKey;
	public string			amChartboostAppID;
	public string			amChartboostAppSignature;
	public string			amAdmobAppID;
	public string			amAdmobBannerAdUnitID;
	public string			amAdmobInterstitialAdUnitID;
	public string			amAdmobRewardedVideoAdUnitID;
	public string			amAdmobNativeAdUnitID;
	public string			amLeadboltAppKey;
	public string			amHeyzapID;
	public string			amRevmobMediaID;
	public string			amUnityadsAppID;
	public string			amAdcolonyAppID;
	public string			amAdcolonyZoneID;
	public string			amSupersonicAppKey;
	public string			amApplovinID;
	public string			amVungleID;
	public string			amTapJoyID;
	public string			amTapJoyPlacement;
	public string			amMobVistaAppID;
	public string			amMobVistaAppKey;							
	public string			amMobVistaInterstitialID;
	public string			amMobVistaVideoID;							
	public string 			amFacebookInterstitialUnitId;
	public string 			amFacebookRewardedUnitId;
	public string			amStartappDeveloperId;
	public string			amStartappApplicationId;
	public string			amKidozPubId;
	public string			amKidozSecToken;
	public string			amMopubIntesrstialAdUnit;
	public string			amMopubRewardedAdUnit;
	public string			amVunglePlacementName;

	/// <summary>
	/// Supporting another network here means adding one field with the matching prefix to each
	/// block.
	/// </summary>
	[Header("App Store: Ad Keys")]
    public string			asMoreAppsURL;
	public string			asRateUsURL;
	public string			asConsoliadsAppKey;
	public string			asChartboostAppID;
	public string			asChartboostAppSignature;
	public string			asAdmobAppID;
	public string			asAdmobBannerAdUnitID;
	public string			asAdmobInterstitialAdUnitID;
	public string			asAdmobRewardedVideoAdUnitID;
	public string			asAdmobNativeAdUnitID;
	public string			asLeadboltAppKey;
	public string			asHeyzapID;
	public string			asRevmobMediaID;
	public string			asUnityadsAppID;
	public string			asAdcolonyAppID;
	public string			asAdcolonyZoneID;
	public string			asSupersonicAppKey;
	public string			asApplovinID;
	public string			asVungleID;
	public string			asTapJoyID;
	public string			asTapJoyPlacement;
	public string			asMobVistaAppID;
	public string			asMobVistaAppKey;							
	public string			asMobVistaInterstitialID;
	public string			asMobVistaVideoID;							
	public string 			asFacebookInterstitialUnitId;
	public string 			asFacebookRewardedUnitId;
	public string			asStartappDeveloperId;
	public string			asStartappApplicationId;
	public string			asKidozPubId;
	public string			asKidozSecToken;									
	public string			asMopubIntesrstialAdUnit;
	public string			asMopubRewardedAdUnit;
	public string			asVunglePlacementName;	
}
