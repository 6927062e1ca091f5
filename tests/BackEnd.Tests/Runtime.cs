/*
 * Builds a request context from a fresh configuration on each call. The database comes from the
 * BACKEND_TEST_DATABASE environment variable. Store S01, terminal T01, warehouse WH01, data area
 * dat and channel 5637144576 are the defaults that the tests' expected rows rely on. online maps
 * to IsMasterDatabaseConnectionString, which tests turn off to get the offline texts. Answering
 * registers one realtime answer for a method name.
 */
namespace BackEnd.Tests
{
    using System;
    using AlnoZa.CommerceRuntime;
    using Microsoft.Dynamics.Commerce.Runtime;

    /// <summary>Builds the commerce runtime over the extension assembly, as the host does.</summary>
    internal static class Runtime
    {
        public static string ConnectionString
        {
            get { return Environment.GetEnvironmentVariable("BACKEND_TEST_DATABASE"); }
        }

        public static RequestContext Context(bool online = true, Action<CommerceRuntimeConfiguration> setup = null)
        {
            var configuration = new CommerceRuntimeConfiguration
            {
                ConnectionString = ConnectionString,
                IsMasterDatabaseConnectionString = online,
            };
            configuration.DeviceConfiguration.StoreNumber = "S01";
            configuration.DeviceConfiguration.TerminalId = "T01";
            configuration.DeviceConfiguration.InventLocationId = "WH01";
            configuration.ChannelConfiguration.InventLocationDataAreaId = "dat";
            configuration.ChannelConfiguration.RecordId = 5637144576;
            // setup runs after the defaults are set, so a caller can override any of them or add
            // realtime answers.
            setup?.Invoke(configuration);
            // The extension assembly is found through AlnoZaController's type and handed to the
            // runtime along with the configuration.
            return CommerceRuntime.Create(configuration, typeof(AlnoZaController).Assembly).CreateRequestContext();
        }

        public static RequestContext Answering(string method, Func<object[], object[]> answer, bool online = true)
        {
            return Context(online, configuration => configuration.RealtimeAnswers[method] = answer);
        }
    }
}
