namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Defines genders for use in targeting.
	/// </summary>
	public enum Gender
	{
		/// <summary>
		/// Gender is not specified.
		/// </summary>
		Unknown,
		/// <summary>
		/// Male gender.
		/// </summary>
		Male,
		/// <summary>
		/// Female gender.
		/// </summary>
		Female
	}
}
