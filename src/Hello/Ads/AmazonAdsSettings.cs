using UnityEngine;

namespace Hello.Ads
{
	//This class is useful to access the plugin setting from any point in the project
	public class AmazonAdsSettings : ScriptableObject {	
		private static AmazonAdsSettings _instance;
		
		//Amazon Ads SDK Settings
		public bool isEnabled = true;
		public string appKey;
		public bool enableLogging;
        public bool enableTesting;	
	    public bool enableGeoLocation;

		public static AmazonAdsSettings Instance
		{
			get
			{
				if (_instance == null)
				{
					// Only the first load is cached; a null result is retried on each access.
					_instance = Resources.Load<AmazonAdsSettings>("AmazonAdsSettings");
				}
				return _instance;
			}
		}
	
	}
}
