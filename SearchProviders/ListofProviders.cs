/*
 * Holds type-name constants that ProviderHelper.CreateProvider can instantiate.
 */
namespace SearchProviders
{
    public static class ListofProviders
    {

        public const string YOUTUBE = "SearchProviders.YoutubeProvider";
    }
}
