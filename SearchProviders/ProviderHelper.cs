/*
 * Instantiates a provider by reflection from its type name, such as the constant in
 * ListofProviders.
 */
using System;

namespace SearchProviders
{
    public static class ProviderHelper
    {
        public static object CreateProvider(string typeName)
        {
            try
            {
                // With throwOnError true, an unknown name throws here instead of returning null.
                Type type = Type.GetType(typeName, true);
                return Activator.CreateInstance(type);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

    }
}
