/// <summary>
/// Gathers the game's fixed settings into one static class: identifiers for each store and ad
/// network, promotion links, the catalogue of purchasable vehicles, the leaderboards and the
/// achievements. Scalar values are mostly consts, while the links at the end, the picture size and
/// the three catalogue arrays are static fields. The catalogue arrays are built from object
/// initializers when the class is initialized. Every entry, delegates included, therefore exists
/// before any element is read. Entries pair a Name with one ID per store. The class has no methods,
/// so all the rules to keep are rules about the data: counts, order, and fields that must agree.
/// </summary>
public class AVAppConstants {
	/////Add these here aswell so they are accesible anywhere in project easily
	//general
	public const string FacebookAppID = "YOUR_FACEBOOK_APP_ID";
	/// <summary>
	/// A const string, so every use site gets the literal copied in when it compiles, and changing
	/// it means rebuilding whatever reads it; the same holds for every const in this class. Nothing
	/// in this class reads it.
	/// </summary>
	public const string appReferralName = "Pet Run";
	
	//ios
	public const string iOSAppId = "YOUR_IOS_APP_ID";
	/// <summary>
	/// The iOS block runs from here to iOSFacebookAdID. The Android and Amazon blocks below repeat
	/// the same kinds of keys under platform-prefixed names, but the sets differ, so a new
	/// platform-specific key may need adding to each block by hand.
	/// </summary>
	public const string iOSAdMobKey = "YOUR_IOS_ADMOB_KEY";
	public const string iOSAdMobInterstitialKey="YOUR_IOS_ADMOB_INTERSTITIAL_KEY";
	/// <summary>
	/// One house-ad URL per platform. The iOS, Android and Amazon links end in an extra path
	/// segment that the Windows, WP8 and web links further down lack.
	/// </summary>
	public const string iOSHouseAdLink = "https://studio.example/a/ad/76.xml/true";
	public const string iOSGoogleAnalyticsId = "YOUR_IOS_GOOGLE_ANALYTICS_ID";
	public const string iOSHeyZapKey = "YOUR_IOS_HEYZAP_KEY";
	public const string iOSAdColonyAppKey = "";
	public const string iOSUnityAdsKey = "YOUR_IOS_UNITY_ADS_KEY";
	/// <summary>
	/// The Unity Ads zone is a plain readable name rather than a generated key, and
	/// AndroidUnityAdZoneKey holds the identical text, so renaming the zone means changing both
	/// constants together.
	/// </summary>
	public const string iOSUnityAdZoneKey = "rewardedVideoZone";
	/// <summary>
	/// The last iOS key; AndroidFacebookAdID mirrors it for Android, while FacebookAppID at the top
	/// is a single value shared by every platform.
	/// </summary>
	public const string iOSFacebookAdID = "YOUR_IOS_FACEBOOK_AD_ID";
	
	//android
	public const string AndroidPackageName = "com.torriro.smashycars";
	/// <summary>
	/// Holds the same segments as AndroidPackageName, with slashes in place of the dots; edit both
	/// together so they keep naming the same package.
	/// </summary>
	public const string AndroidPackageId = "com/torriro/smashycars";
	public const string AndroidAdMobKey = "YOUR_ANDROID_ADMOB_KEY";
	/// <summary>
	/// As on iOS and Amazon, the interstitial key is a separate constant from the banner AdMob key,
	/// so each platform carries a pair of AdMob values that must not be swapped.
	/// </summary>
	public const string AndroidAdMobInterstitialKey="YOUR_ANDROID_ADMOB_INTERSTITIAL_KEY";
	public const string AndroidHouseAdLink = "http://studio.example/a/ad/77.xml/true";
	public const string AndroidGoogleAnalyticsId = "YOUR_ANDROID_GOOGLE_ANALYTICS_ID";
	public const string AndroidHeyZapAppKey = "YOUR_ANDROID_HEYZAP_KEY";
	public const string AndroidAdColonyAppKey = "";
	public const string AndroidUnityAdZoneKey = "rewardedVideoZone";
	/// <summary>
	/// Unity Ads keys and zones exist only for iOS and Android; the Amazon block below has none,
	/// nor any HeyZap or Facebook ad key.
	/// </summary>
	public const string AndroidUnityAdsKey = "YOUR_ANDROID_UNITY_ADS_KEY";
	public const string AndroidFacebookAdID = "YOUR_ANDROID_FACEBOOK_AD_ID";
	
	//Amazon
	public const string AmazonPackageName = "com.torriro.smashycityamazon";
	/// <summary>
	/// Amazon keeps its own AdMob pair, house-ad link, analytics ID and AdColony key. Its package
	/// name differs from AndroidPackageName in its last segment, so the two store builds carry
	/// distinct package names.
	/// </summary>
	public const string AmazonAdMobKey = "YOUR_AMAZON_ADMOB_KEY";
	public const string AmazonAdMobInterstitialKey="YOUR_AMAZON_ADMOB_INTERSTITIAL_KEY";
	public const string AmazonHouseAdLink = "http://studio.example/a/ad/60.xml/true";
	/// <summary>
	/// Analytics IDs are defined only for iOS, Android and Amazon; the Windows, WP8 and web targets
	/// below get links and nothing else.
	/// </summary>
	public const string AmazonGoogleAnalyticsId = "YOUR_AMAZON_GOOGLE_ANALYTICS_ID";
	public const string AmazonAdColonyAppKey = "YOUR_AMAZON_ADCOLONY_APP_KEY";
	
	//Win8
	//Web
	
	public const string WindowsHouseAdLink = "http://studio.example/a/ad/23";
	/// <summary>
	/// The web entry is named WebAdLink, not WebHouseAdLink, so a search for the HouseAdLink suffix
	/// alone will miss it.
	/// </summary>
	public const string WP8HouseAdLink = "http://studio.example/a/ad/24";
	public const string WebAdLink = "http://studio.example/a/ad/31";
	/// <summary>
	/// Unlike the links above, this is a static field, not a const, so it is read at run time. Any
	/// code can reassign it, and later readers then see the new value; callers do not get their own
	/// copy.
	/// </summary>
	public static string BITLY_LINK = "http://studio.example/a/redirect/Pet_Run";
	/// <summary>
	/// A mutable static int like BITLY_LINK; the code gives it no unit, and any code may change it
	/// for all later readers.
	/// </summary>
	public static int PreferredPicSize = 64;
	
	/// <summary>
	/// Static arrays are shared by reference. The field can be pointed at a new array, and any
	/// element can be overwritten, and every reader sees either change. iOS and Android each list
	/// two zones, so indices 0 and 1 are valid there.
	/// </summary>
	public static string[] iOSAdColonyZones = new string[]{"YOUR_IOS_ADCOLONY_ZONE_1", "YOUR_IOS_ADCOLONY_ZONE_2"};
	/// <summary>
	/// An Android value kept in a mutable static field among the zone arrays, not with the Android
	/// consts above, so it is read at run time and can be reassigned.
	/// </summary>
	public static string AndroidGooglePlayId="YOUR_GOOGLE_PLAY_ID";
	
	public static string[] AndroidAdColonyZones = new string[] {"YOUR_ANDROID_ADCOLONY_ZONE_1", "YOUR_ANDROID_ADCOLONY_ZONE_2"};
	
	/// <summary>
	/// A single zone, so Length is 1 and only index 0 is valid. Code written for the two-zone iOS
	/// and Android arrays must check Length before reading index 1, or it throws
	/// IndexOutOfRangeException here.
	/// </summary>
	public static string[] AmazonAdColonyZones = new string[]{"YOUR_AMAZON_ADCOLONY_ZONE"};
	
	/// <summary>
	/// Amazon app store or google play
	/// </summary>
	public const bool CompileForAmazonAppStore = false;
	/// <summary>
	/// CompileForAmazonAppStore above is a const bool. Any branch on it is therefore settled at
	/// compile time, and the untaken side becomes dead code. Switching between the Amazon and
	/// Google Play builds means editing that flag and rebuilding, not setting anything at run time.
	/// This key is a const as well.
	/// </summary>
	public const string AndroidIapEncodedKey = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
	
	
	
	
	/// <summary>
	/// Holds 77 entries, indices 0 to 76, created in this order at class initialization. The
	/// trailing comma after the last entry is legal in a C# array initializer. Every entry has the
	/// same shape: AmazonID is string.Empty, Managed is true and Price is the text "$0.99". Price
	/// is a string, not a number, so arithmetic on it needs parsing first. The field is a mutable
	/// static array, so a stored index stays meaningful only while no code replaces or reorders
	/// elements.
	/// </summary>
	public static AVInAppID[] InAppPurchases = new AVInAppID[]{
		new AVInAppID
		{
			// Name and AndroidID hold the same text in every entry, and each Name appears only
			// once, so a lookup by either finds at most one entry. iOSID adds a suffix to a shared
			// dotted prefix, normally the word Name ends with. Display is the label for people and
			// may differ from both IDs. OnBought is an empty lambda rather than null, so invoking
			// it needs no null check and does nothing.
			Name="smashycarestate",
			AndroidID="smashycarestate",
			iOSID="com.torriro.smashycars.estate",
			AmazonID=string.Empty,
			Display="Estate (silver)",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycarsedan",
			AndroidID="smashycarsedan",
			iOSID="com.torriro.smashycars.sedan",
			AmazonID=string.Empty,
			Display="Sedan (Blue)",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycarvan",
			AndroidID="smashycarvan",
			iOSID="com.torriro.smashycars.van",
			AmazonID=string.Empty,
			Display="Van",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycarmint",
			AndroidID="smashycarmint",
			iOSID="com.torriro.smashycars.mint",
			AmazonID=string.Empty,
			Display="Mint",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycartransit",
			AndroidID="smashycartransit",
			iOSID="com.torriro.smashycars.transit",
			AmazonID=string.Empty,
			Display="Transit",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycarranger",
			AndroidID="smashycarranger",
			iOSID="com.torriro.smashycars.ranger",
			AmazonID=string.Empty,
			Display="Ranger",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycartaxi",
			AndroidID="smashycartaxi",
			iOSID="com.torriro.smashycars.taxi",
			AmazonID=string.Empty,
			Display="Taxi",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycaropentop",
			AndroidID="smashycaropentop",
			iOSID="com.torriro.smashycars.opentop",
			AmazonID=string.Empty,
			Display="Open Top",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycarstagecoach",
			AndroidID="smashycarstagecoach",
			iOSID="com.torriro.smashycars.stagecoach",
			AmazonID=string.Empty,
			Display="Stagecoach",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycardoubledecker",
			AndroidID="smashycardoubledecker",
			iOSID="com.torriro.smashycars.doubledecker",
			AmazonID=string.Empty,
			Display="Double Decker",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycarlimo",
			AndroidID="smashycarlimo",
			iOSID="com.torriro.smashycars.limo",
			AmazonID=string.Empty,
			Display="Limo",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycarblackcab",
			AndroidID="smashycarblackcab",
			iOSID="com.torriro.smashycars.blackcab",
			AmazonID=string.Empty,
			Display="Black Cab",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycarschoolbus",
			AndroidID="smashycarschoolbus",
			iOSID="com.torriro.smashycars.schoolbus",
			AmazonID=string.Empty,
			Display="School Bus",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycartuktuk",
			AndroidID="smashycartuktuk",
			iOSID="com.torriro.smashycars.tuktuk",
			AmazonID=string.Empty,
			Display="Tuk Tuk",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycarsteamer",
			AndroidID="smashycarsteamer",
			iOSID="com.torriro.smashycars.steamer",
			AmazonID=string.Empty,
			Display="Steamer",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycarnightlife",
			AndroidID="smashycarnightlife",
			iOSID="com.torriro.smashycars.nightlife",
			AmazonID=string.Empty,
			Display="Night Life",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycarbteam",
			AndroidID="smashycarbteam",
			iOSID="com.torriro.smashycars.bteam",
			AmazonID=string.Empty,
			Display="B Team",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycarhutchinson",
			AndroidID="smashycarhutchinson",
			iOSID="com.torriro.smashycars.hutchinson",
			AmazonID=string.Empty,
			Display="Hutchinson",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycarsenorplow",
			AndroidID="smashycarsenorplow",
			iOSID="com.torriro.smashycars.senorplow",
			AmazonID=string.Empty,
			Display="Senor Plow",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycarkingplow",
			AndroidID="smashycarkingplow",
			iOSID="com.torriro.smashycars.kingplow",
			AmazonID=string.Empty,
			Display="King Plow",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycarthedanger",
			AndroidID="smashycarthedanger",
			iOSID="com.torriro.smashycars.thedanger",
			AmazonID=string.Empty,
			Display="The Danger",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycarthecolonel",
			AndroidID="smashycarthecolonel",
			iOSID="com.torriro.smashycars.thecolonel",
			AmazonID=string.Empty,
			Display="The Colonel",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycarboomboom",
			AndroidID="smashycarboomboom",
			iOSID="com.torriro.smashycars.boomboom",
			AmazonID=string.Empty,
			Display="Boom Boom",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycarcrusader",
			AndroidID="smashycarcrusader",
			iOSID="com.torriro.smashycars.crusader",
			AmazonID=string.Empty,
			Display="Crusader",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycarstaircrazy",
			AndroidID="smashycarstaircrazy",
			iOSID="com.torriro.smashycars.staircrazy",
			AmazonID=string.Empty,
			Display="Stair Crazy",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycarprehistoric",
			AndroidID="smashycarprehistoric",
			iOSID="com.torriro.smashycars.prehistoric",
			AmazonID=string.Empty,
			Display="Prehistoric",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycarspeeder",
			AndroidID="smashycarspeeder",
			iOSID="com.torriro.smashycars.speeder",
			AmazonID=string.Empty,
			Display="Speeder",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycarbuster",
			AndroidID="smashycarbuster",
			iOSID="com.torriro.smashycars.buster",
			AmazonID=string.Empty,
			Display="Buster",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycartraveller",
			AndroidID="smashycartraveller",
			iOSID="com.torriro.smashycars.traveller",
			AmazonID=string.Empty,
			Display="Traveller",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycarmutt",
			AndroidID="smashycarmutt",
			iOSID="com.torriro.smashycars.mutt",
			AmazonID=string.Empty,
			Display="Mutt",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycarenigmamachine",
			AndroidID="smashycarenigmamachine",
			iOSID="com.torriro.smashycars.enigmamachine",
			AmazonID=string.Empty,
			Display="Enigma Machine",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycarbug",
			AndroidID="smashycarbug",
			iOSID="com.torriro.smashycars.bug",
			AmazonID=string.Empty,
			Display="Bug",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycarminutered",
			AndroidID="smashycarminutered",
			iOSID="com.torriro.smashycars.minutered",
			AmazonID=string.Empty,
			Display="Minute (Red)",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycarminutegreen",
			AndroidID="smashycarminutegreen",
			iOSID="com.torriro.smashycars.minutegreen",
			AmazonID=string.Empty,
			Display="Minute (Green)",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycarcoop",
			AndroidID="smashycarcoop",
			iOSID="com.torriro.smashycars.coop",
			AmazonID=string.Empty,
			Display="Coop",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycardasbusred",
			AndroidID="smashycardasbusred",
			iOSID="com.torriro.smashycars.dasbusred",
			AmazonID=string.Empty,
			Display="Das Bus (Red)",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycardasbusblue",
			AndroidID="smashycardasbusblue",
			iOSID="com.torriro.smashycars.dasbusblue",
			AmazonID=string.Empty,
			Display="Das Bus (Blue)",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycarreliable",
			AndroidID="smashycarreliable",
			iOSID="com.torriro.smashycars.reliable",
			AmazonID=string.Empty,
			Display="Reliable",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycarfuzz",
			AndroidID="smashycarfuzz",
			iOSID="com.torriro.smashycars.fuzz",
			AmazonID=string.Empty,
			Display="Fuzz",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycarambulance",
			AndroidID="smashycarambulance",
			iOSID="com.torriro.smashycars.ambulance",
			AmazonID=string.Empty,
			Display="Ambulance",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycartowtruck",
			AndroidID="smashycartowtruck",
			iOSID="com.torriro.smashycars.towtruck",
			AmazonID=string.Empty,
			Display="Tow Truck",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycarfireengine",
			AndroidID="smashycarfireengine",
			iOSID="com.torriro.smashycars.fireengine",
			AmazonID=string.Empty,
			Display="Fire Engine",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycarletter",
			AndroidID="smashycarletter",
			iOSID="com.torriro.smashycars.letter",
			AmazonID=string.Empty,
			Display="Letter",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycarsecurivan",
			AndroidID="smashycarsecurivan",
			iOSID="com.torriro.smashycars.securivan",
			AmazonID=string.Empty,
			Display="Securi-Van",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycarluggage",
			AndroidID="smashycarluggage",
			iOSID="com.torriro.smashycars.luggage",
			AmazonID=string.Empty,
			Display="Luggage",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycarbertha",
			AndroidID="smashycarbertha",
			iOSID="com.torriro.smashycars.bertha",
			AmazonID=string.Empty,
			Display="Bertha",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycarundertaker",
			AndroidID="smashycarundertaker",
			iOSID="com.torriro.smashycars.undertaker",
			AmazonID=string.Empty,
			Display="Undertaker",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycarparcel",
			AndroidID="smashycarparcel",
			iOSID="com.torriro.smashycars.parcel",
			AmazonID=string.Empty,
			Display="Parcel",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycarnewsteam",
			AndroidID="smashycarnewsteam",
			iOSID="com.torriro.smashycars.newsteam",
			AmazonID=string.Empty,
			Display="News Team",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycarolmacdonald",
			AndroidID="smashycarolmacdonald",
			iOSID="com.torriro.smashycars.olmacdonald",
			AmazonID=string.Empty,
			Display="Macdonald",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycarswat",
			AndroidID="smashycarswat",
			iOSID="com.torriro.smashycars.swat",
			AmazonID=string.Empty,
			Display="Swat",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycarbigrid",
			AndroidID="smashycarbigrid",
			iOSID="com.torriro.smashycars.bigrig",
			AmazonID=string.Empty,
			Display="Big Rig",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycartrash",
			AndroidID="smashycartrash",
			iOSID="com.torriro.smashycars.trash",
			AmazonID=string.Empty,
			Display="Trash",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycarmrwhippy",
			AndroidID="smashycarmrwhippy",
			iOSID="com.torriro.smashycars.mrwhippy",
			AmazonID=string.Empty,
			Display="Mr Whippy",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycarmuscleblack",
			AndroidID="smashycarmuscleblack",
			iOSID="com.torriro.smashycars.muscleblack",
			AmazonID=string.Empty,
			Display="Muscle (Black)",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycarmuscleorange",
			AndroidID="smashycarmuscleorange",
			iOSID="com.torriro.smashycars.muscleorange",
			AmazonID=string.Empty,
			Display="Muscle (Orange)",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycarpinkcaddy",
			AndroidID="smashycarpinkcaddy",
			iOSID="com.torriro.smashycars.pinkcaddy",
			AmazonID=string.Empty,
			Display="Pink Caddy",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycarbigredmonster",
			AndroidID="smashycarbigredmonster",
			iOSID="com.torriro.smashycars.bigredmonster",
			AmazonID=string.Empty,
			Display="Big Red Monster",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycarphoenix",
			AndroidID="smashycarphoenix",
			iOSID="com.torriro.smashycars.phoenix",
			AmazonID=string.Empty,
			Display="Pheonix",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycarhydro",
			AndroidID="smashycarhydro",
			iOSID="com.torriro.smashycars.hydro",
			AmazonID=string.Empty,
			Display="Hydro",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycarcontinental",
			AndroidID="smashycarcontinental",
			iOSID="com.torriro.smashycars.continental",
			AmazonID=string.Empty,
			Display="Continental",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycarrace",
			AndroidID="smashycarrace",
			iOSID="com.torriro.smashycars.race",
			AmazonID=string.Empty,
			Display="Race",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycarstalion",
			AndroidID="smashycarstalion",
			iOSID="com.torriro.smashycars.stallion",
			AmazonID=string.Empty,
			Display="Stallion",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycarcityscape",
			AndroidID="smashycarcityscape",
			iOSID="com.torriro.smashycars.cityscape",
			AmazonID=string.Empty,
			Display="Cityscape",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycarsuper",
			AndroidID="smashycarsuper",
			iOSID="com.torriro.smashycars.super",
			AmazonID=string.Empty,
			Display="Super",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycartwilight",
			AndroidID="smashycartwilight",
			iOSID="com.torriro.smashycars.twilight",
			AmazonID=string.Empty,
			Display="Twilight",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycardune",
			AndroidID="smashycardune",
			iOSID="com.torriro.smashycars.dune",
			AmazonID=string.Empty,
			Display="Dune",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycarcarnie",
			AndroidID="smashycarcarnie",
			iOSID="com.torriro.smashycars.carnie",
			AmazonID=string.Empty,
			Display="Carnie",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycarahoy",
			AndroidID="smashycarahoy",
			iOSID="com.torriro.smashycars.ahoy",
			AmazonID=string.Empty,
			Display="Ahoy",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycargoon",
			AndroidID="smashycargoon",
			iOSID="com.torriro.smashycars.goon",
			AmazonID=string.Empty,
			Display="Goon",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycarfloater",
			AndroidID="smashycarfloater",
			iOSID="com.torriro.smashycars.floater",
			AmazonID=string.Empty,
			Display="Floater",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycartrooper",
			AndroidID="smashycartrooper",
			iOSID="com.torriro.smashycars.trooper",
			AmazonID=string.Empty,
			Display="Trooper",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycarbigsam",
			AndroidID="smashycarbigsam",
			iOSID="com.torriro.smashycars.bigsam",
			AmazonID=string.Empty,
			Display="Big Sam",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycargyaar",
			AndroidID="smashycargyaar",
			iOSID="com.torriro.smashycars.gyaar",
			AmazonID=string.Empty,
			Display="Gyaar",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycarsubmariner",
			AndroidID="smashycarsubmariner",
			iOSID="com.torriro.smashycars.submariner",
			AmazonID=string.Empty,
			Display="Submariner",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycarrenegade",
			AndroidID="smashycarrenegade",
			iOSID="com.torriro.smashycars.renegade",
			AmazonID=string.Empty,
			Display="Renegade",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},
		new AVInAppID
		{
			Name="smashycardollardollar",
			AndroidID="smashycardollardollar",
			iOSID="com.torriro.smashycars.dollardollar",
			AmazonID=string.Empty,
			Display="Dollar Dollar",
			Managed=true,
			Price = "$0.99",
			OnBought = ()=>{
			}
		},

	};
	
	
	/// <summary>
	/// Three entries, indices 0 to 2. Writing new AVLeaderboardID() with empty parentheses before
	/// an initializer is the same as the form without them used in InAppPurchases. Like the other
	/// arrays, it is a mutable static shared by every reader.
	/// </summary>
	public static AVLeaderboardID[] LeaderboardArray = new AVLeaderboardID[]
	{
		new AVLeaderboardID()
		{
			// Name is the title for display. AndroidID is an opaque string to copy exactly,
			// character for character. iOSID uses a shorter dotted prefix than the purchase and
			// achievement iOS IDs, so those prefixes cannot be reused here. AmazonID is
			// string.Empty in all three entries.
			Name="Most Wins",
			AndroidID="CgkIyLvY28sYEAIQFg",
			iOSID="com.smashycars.leaderboards.mostwins",
			AmazonID=string.Empty
		},
		new AVLeaderboardID()
		{
			Name="Games Played",
			AndroidID="CgkIyLvY28sYEAIQFw",
			iOSID="com.smashycars.leaderboards.gamesplayed",
			AmazonID=string.Empty
		},
		new AVLeaderboardID()
		{
			Name="Total Points",
			AndroidID="CgkIyLvY28sYEAIQGA",
			iOSID="com.smashycars.leaderboards.totalpoints",
			AmazonID=string.Empty
		}
		
	};
	
	/// <summary>
	/// Holds 22 entries grouped by Type, each group in rising Goal order. WinGames has 1, 5, 10, 50
	/// and 100; PlayGames has 1, 5, 10, 50, 100 and 250; CaptureFlag has 10, 50, 100 and 1000;
	/// UnlockVehicles has 1, 5, 10 and 25. Drown, WinWithoutLosingFlag and UnlockSecretVehicles
	/// have one entry each. Insert new entries in place, so that walking one Type still meets the
	/// smallest goal first. The top UnlockVehicles goal, 25, is below the 77 entries in
	/// InAppPurchases.
	/// </summary>
	public static AVAchievementID[] AchievementsArray = new AVAchievementID[]
	{
		
		new AVAchievementID()
		{
			// Goal holds the count that Description states in words. The two are separate fields,
			// so changing one without the other makes them disagree. Yes-or-no conditions, such as
			// WinWithoutLosingFlag and UnlockSecretVehicles, use Goal 1. Type takes its value from
			// the AchievementType nested in AVAchievementID, and AmazonID is string.Empty in every
			// entry.
			Name="Winning Start",
			Description="Win 1 Game",
			Goal=1,
			AndroidID="CgkIyLvY28sYEAIQAA",
			AmazonID= string.Empty,
			iOSID="com.torriro.smashycars.achievement.winningstart",
			Type=AVAchievementID.AchievementType.WinGames
		},
		new AVAchievementID()
		{
			Name="Not Too Shabby",
			Description="Win 5 Games",
			Goal=5,
			AndroidID="CgkIyLvY28sYEAIQAQ",
			AmazonID= string.Empty,
			iOSID="com.torriro.smashycars.achievement.nottooshabby",
			Type=AVAchievementID.AchievementType.WinGames
		},
		new AVAchievementID()
		{
			Name="Not Bad At All",
			Description="Win 10 Games",
			Goal=10,
			AndroidID="CgkIyLvY28sYEAIQAg",
			AmazonID= string.Empty,
			iOSID="com.torriro.smashycars.achievement.notbadatall",
			Type=AVAchievementID.AchievementType.WinGames
		},
		new AVAchievementID()
		{
			Name="Skillz All Day",
			Description="Win 50 Games",
			Goal=50,
			AndroidID="CgkIyLvY28sYEAIQAw",
			AmazonID= string.Empty,
			iOSID="com.torriro.smashycars.achievement.skillzallday",
			Type=AVAchievementID.AchievementType.WinGames
		},
		new AVAchievementID()
		{
			Name="Bow Down To The King",
			Description="Win 100 Games",
			Goal=100,
			AndroidID="CgkIyLvY28sYEAIQBA",
			AmazonID= string.Empty,
			iOSID="com.torriro.smashycars.achievement.bowdowntotheking",
			Type=AVAchievementID.AchievementType.WinGames
		},
		new AVAchievementID()
		{
			Name="What's All This Then",
			Description="Play 1 Game",
			Goal=1,
			AndroidID="CgkIyLvY28sYEAIQBQ",
			AmazonID= string.Empty,
			iOSID="com.torriro.smashycars.achievement.whatsallthisthen",
			Type=AVAchievementID.AchievementType.PlayGames
		},
		new AVAchievementID()
		{
			Name="Learning The Ropes",
			Description="Play 5 Games",
			Goal=5,
			AndroidID="CgkIyLvY28sYEAIQBg",
			AmazonID= string.Empty,
			iOSID="com.torriro.smashycars.achievement.learningtheropes",
			Type=AVAchievementID.AchievementType.PlayGames
		},
		new AVAchievementID()
		{
			Name="Kind of Fun",
			Description="Play 10 Games",
			Goal=10,
			AndroidID="CgkIyLvY28sYEAIQBw",
			AmazonID= string.Empty,
			iOSID="com.torriro.smashycars.achievement.kindoffun",
			Type=AVAchievementID.AchievementType.PlayGames
		},
		new AVAchievementID()
		{
			Name="Hooked",
			Description="Play 50 Games",
			Goal=50,
			AndroidID="CgkIyLvY28sYEAIQCA",
			AmazonID= string.Empty,
			iOSID="com.torriro.smashycars.achievement.hooked",
			Type=AVAchievementID.AchievementType.PlayGames
		},
		new AVAchievementID()
		{
			Name="Going Wild",
			Description="Play 100 Games",
			Goal=100,
			AndroidID="CgkIyLvY28sYEAIQCQ",
			AmazonID= string.Empty,
			iOSID="com.torriro.smashycars.achievement.goingwild",
			Type=AVAchievementID.AchievementType.PlayGames
		},
		new AVAchievementID()
		{
			Name="Can't Get Enough",
			Description="Play 250 Games",
			Goal=250,
			AndroidID="CgkIyLvY28sYEAIQCg",
			AmazonID= string.Empty,
			iOSID="com.torriro.smashycars.achievement.cantgetenough",
			Type=AVAchievementID.AchievementType.PlayGames
		},
		new AVAchievementID()
		{
			Name="Flag Bearer",
			Description="Capture the flag 10 times",
			Goal=10,
			AndroidID="CgkIyLvY28sYEAIQCw",
			AmazonID= string.Empty,
			iOSID="com.torriro.smashycars.achievement.flagbearer",
			Type=AVAchievementID.AchievementType.CaptureFlag
		},
		new AVAchievementID()
		{
			Name="This is My Flag...",
			Description="Capture the flag 50 times",
			Goal=50,
			AndroidID="CgkIyLvY28sYEAIQDA",
			AmazonID= string.Empty,
			iOSID="com.torriro.smashycars.achievement.thisismyflag",
			Type=AVAchievementID.AchievementType.CaptureFlag
		},
		new AVAchievementID()
		{
			Name="...There Are Many Like it...",
			Description="Capture the flag 100 times",
			Goal=100,
			AndroidID="CgkIyLvY28sYEAIQDQ",
			AmazonID= string.Empty,
			iOSID="com.torriro.smashycars.achievement.therearemanylikeit",
			Type=AVAchievementID.AchievementType.CaptureFlag
		},
		new AVAchievementID()
		{
			Name="...But This One is Mine",
			Description="Capture the flag 1000 times",
			Goal=1000,
			AndroidID="CgkIyLvY28sYEAIQDg",
			AmazonID= string.Empty,
			iOSID="com.torriro.smashycars.achievement.butthisismine",
			Type=AVAchievementID.AchievementType.CaptureFlag
		},
		new AVAchievementID()
		{
			Name="Gone Fishin'",
			Description="Drown 10 times",
			Goal=10,
			AndroidID="CgkIyLvY28sYEAIQDw",
			AmazonID= string.Empty,
			iOSID="com.torriro.smashycars.achievement.gonefishin",
			Type=AVAchievementID.AchievementType.Drown
		},
		new AVAchievementID()
		{
			Name="And You Can't Teach That",
			Description="Win a game without ever losing the flag",
			Goal=1,
			AndroidID="CgkIyLvY28sYEAIQEA",
			AmazonID= string.Empty,
			iOSID="com.torriro.smashycars.achievement.cantteachthat",
			Type=AVAchievementID.AchievementType.WinWithoutLosingFlag
		},
		new AVAchievementID()
		{
			Name="First of Many",
			Description="Unlocked your first vehicle",
			Goal=1,
			AndroidID="CgkIyLvY28sYEAIQEQ",
			AmazonID= string.Empty,
			iOSID="com.torriro.smashycars.achievement.firstofmany",
			Type=AVAchievementID.AchievementType.UnlockVehicles
		},
		new AVAchievementID()
		{
			Name="Drive is Getting Full",
			Description="Unlocked 5 vehicles",
			Goal=5,
			AndroidID="CgkIyLvY28sYEAIQEg",
			AmazonID= string.Empty,
			iOSID="com.torriro.smashycars.achievement.driveisgettingfull",
			Type=AVAchievementID.AchievementType.UnlockVehicles
		},
		new AVAchievementID()
		{
			Name="Gonna Need a Bigger Garage",
			Description="Unlocked 10 vehicles",
			Goal=10,
			AndroidID="CgkIyLvY28sYEAIQEw",
			AmazonID= string.Empty,
			iOSID="com.torriro.smashycars.achievement.biggergarage",
			Type=AVAchievementID.AchievementType.UnlockVehicles
		},
		new AVAchievementID()
		{
			Name="So Many To Choose From",
			Description="Unlocked 25 vehicles",
			Goal=25,
			AndroidID="CgkIyLvY28sYEAIQFA",
			AmazonID= string.Empty,
			iOSID="com.torriro.smashycars.achievement.somanytochoosefrom",
			Type=AVAchievementID.AchievementType.UnlockVehicles
		},
		new AVAchievementID()
		{
			Name="It's A Mystery",
			Description="Unlock a secret vehicle",
			Goal=1,
			AndroidID="CgkIyLvY28sYEAIQFQ",
			AmazonID= string.Empty,
			iOSID="com.torriro.smashycars.achievement.itsamystery",
			Type=AVAchievementID.AchievementType.UnlockSecretVehicles
		}
		
		
	};
	

}
