namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents a user's gender.
    /// </summary>
    public enum Gender
    {
        //// Gender is unknown.
        Unknown,

        //// Gender is male.
        Male,

        //// Gender is female.
        Female
    }
}
