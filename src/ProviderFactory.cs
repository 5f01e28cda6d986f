using System.Data.Common;

namespace OBBETEC
{
    /// <summary>
    /// Creates the Provider of a connection
    /// </summary>
    public static class ProviderFactory
    {
        public static Provider Create(DbProviderFactory factory, string connectionString)
        {
            return new Provider(factory, connectionString);
        }
    }
}
