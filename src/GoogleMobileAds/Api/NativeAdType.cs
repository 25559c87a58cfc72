namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Enumerates native ad formats/types.
	/// </summary>
	public enum NativeAdType
	{
		/// <summary>
		/// As the only member, this is the enum's default value, 0.
		/// </summary>
		CustomTemplate
	}
}
