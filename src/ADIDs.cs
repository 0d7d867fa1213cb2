/*
 * Holds public static strings for an ad unit id, a social app id and two store page links, which
 * any script can read without an instance.
 */
using UnityEngine;



public class ADIDs : MonoBehaviour {


	// for android

	public static string ADMOBID = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";

	public static string FACEBOOK_ID = @"";

	public static string RATEGAME_URL = "https://play.google.com/store/apps/details?id=com.altaren.goatfighter";
	public static string MOREGAMES_URL = "https://play.google.com/store/search?q=altaren";



}
