// Stand-in of the commerce runtime SDK (namespace Microsoft.Dynamics.Commerce.Runtime) and of the runtime that a
// commerce host runs: request dispatch to the extension assembly's handlers and triggers, the request context and
// its settings. Only the members that src/ calls, plus what it takes to run requests; not a rebuild of the SDK.
namespace Microsoft.Dynamics.Commerce.Runtime
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Reflection;
    using System.Threading.Tasks;
    using Microsoft.Dynamics.Commerce.Runtime.DataModel;
    using Microsoft.Dynamics.Commerce.Runtime.Hosting.Contracts;
    using Microsoft.Dynamics.Commerce.Runtime.Messages;
    using Microsoft.Dynamics.Commerce.Runtime.RealtimeServices.Messages;

    public interface ISupportedTypesAware
    {
        IEnumerable<Type> SupportedRequestTypes { get; }
    }

    public interface IRequestHandlerAsync : ISupportedTypesAware
    {
        Task<Response> Execute(Request request);
    }

    public interface IRequestTriggerAsync : ISupportedTypesAware
    {
        Task OnExecuting(Request request);

        Task OnExecuted(Request request, Response response);
    }

    public static class ThrowIf
    {
        public static T Null<T>(T argument, string argumentName)
        {
            if (argument == null)
            {
                throw new ArgumentNullException(argumentName);
            }

            return argument;
        }
    }

    public class PagedResult<T>
    {
        public PagedResult(ReadOnlyCollection<T> results)
        {
            this.Results = results ?? new ReadOnlyCollection<T>(new List<T>());
        }

        public ReadOnlyCollection<T> Results { get; private set; }
    }

    public class ColumnSet
    {
        public ColumnSet(params string[] columns)
        {
            this.Columns = columns;
        }

        internal string[] Columns { get; private set; }
    }

    public class ParameterSet
    {
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public object this[string name]
        {
            set { this.Values[name] = value; }
        }
    }

    /// <summary>The runtime's settings, which the host reads from its settings file and tests set themselves.</summary>
    public sealed class CommerceRuntimeConfiguration
    {
        /// <summary>Gets or sets the channel database's (PostgreSQL) connection string.</summary>
        public string ConnectionString { get; set; }

        /// <summary>Gets or sets a value indicating whether the channel database is the online one (false offline).</summary>
        public bool IsMasterDatabaseConnectionString { get; set; }

        public DeviceConfiguration DeviceConfiguration { get; set; } = new DeviceConfiguration();

        public ChannelConfiguration ChannelConfiguration { get; set; } = new ChannelConfiguration();

        /// <summary>Gets the head office's answers: real-time method name, then the result values for its arguments.</summary>
        public IDictionary<string, Func<object[], object[]>> RealtimeAnswers { get; } = new Dictionary<string, Func<object[], object[]>>();
    }

    /// <summary>Builds the handlers and triggers of the extension assemblies and dispatches requests to them.</summary>
    public sealed class CommerceRuntime
    {
        private readonly Dictionary<Type, IRequestHandlerAsync> handlers = new Dictionary<Type, IRequestHandlerAsync>();
        private readonly List<IRequestTriggerAsync> triggers = new List<IRequestTriggerAsync>();

        private CommerceRuntime(CommerceRuntimeConfiguration configuration)
        {
            this.Configuration = configuration;
        }

        public CommerceRuntimeConfiguration Configuration { get; private set; }

        public static CommerceRuntime Create(CommerceRuntimeConfiguration configuration, params Assembly[] extensionAssemblies)
        {
            var runtime = new CommerceRuntime(configuration);
            var parts = new List<object> { new RealtimeServiceHandler(configuration), new ExtensionPackageDefinitionsHandler() };
            parts.AddRange(extensionAssemblies.SelectMany(assembly => assembly.GetTypes())
                .Where(type => type.IsClass && !type.IsAbstract
                    && (typeof(IRequestHandlerAsync).IsAssignableFrom(type) || typeof(IRequestTriggerAsync).IsAssignableFrom(type)))
                .Select(type => Activator.CreateInstance(type, nonPublic: true)));
            foreach (var part in parts)
            {
                if (part is IRequestTriggerAsync trigger)
                {
                    runtime.triggers.Add(trigger);
                }

                if (part is IRequestHandlerAsync handler)
                {
                    foreach (Type requestType in handler.SupportedRequestTypes)
                    {
                        if (runtime.handlers.TryGetValue(requestType, out IRequestHandlerAsync other))
                        {
                            throw new InvalidOperationException(string.Format(
                                "Request '{0}' has two handlers: '{1}' and '{2}'.", requestType.Name, other.GetType().FullName, handler.GetType().FullName));
                        }

                        runtime.handlers.Add(requestType, handler);
                    }
                }
            }

            return runtime;
        }

        public RequestContext CreateRequestContext()
        {
            return new RequestContext(this);
        }

        internal async Task<Response> ExecuteAsync(Request request, RequestContext context)
        {
            ThrowIf.Null(request, "request");
            if (!this.handlers.TryGetValue(request.GetType(), out IRequestHandlerAsync handler))
            {
                throw new NotSupportedException(string.Format("No handler supports request '{0}'.", request.GetType().FullName));
            }

            request.RequestContext = context;
            var requestTriggers = this.triggers.Where(trigger => trigger.SupportedRequestTypes.Contains(request.GetType())).ToList();
            foreach (var trigger in requestTriggers)
            {
                await trigger.OnExecuting(request).ConfigureAwait(false);
            }

            Response response = await handler.Execute(request).ConfigureAwait(false);
            foreach (var trigger in requestTriggers)
            {
                await trigger.OnExecuted(request, response).ConfigureAwait(false);
            }

            return response;
        }

        /// <summary>The head office's real-time service: answers from the configuration's table of answers.</summary>
        private sealed class RealtimeServiceHandler : IRequestHandlerAsync
        {
            private readonly CommerceRuntimeConfiguration configuration;

            public RealtimeServiceHandler(CommerceRuntimeConfiguration configuration)
            {
                this.configuration = configuration;
            }

            public IEnumerable<Type> SupportedRequestTypes
            {
                get { return new[] { typeof(InvokeExtensionMethodRealtimeRequest) }; }
            }

            public Task<Response> Execute(Request request)
            {
                var realtimeRequest = (InvokeExtensionMethodRealtimeRequest)request;
                if (!this.configuration.RealtimeAnswers.TryGetValue(realtimeRequest.MethodName, out Func<object[], object[]> answer))
                {
                    throw new InvalidOperationException(string.Format("The head office has no answer for method '{0}'.", realtimeRequest.MethodName));
                }

                return Task.FromResult<Response>(new InvokeExtensionMethodRealtimeResponse(answer(realtimeRequest.Parameters)));
            }
        }

        /// <summary>The host's extension package listing: an empty list, to which triggers add.</summary>
        private sealed class ExtensionPackageDefinitionsHandler : IRequestHandlerAsync
        {
            public IEnumerable<Type> SupportedRequestTypes
            {
                get { return new[] { typeof(GetExtensionPackageDefinitionsRequest) }; }
            }

            public Task<Response> Execute(Request request)
            {
                return Task.FromResult<Response>(new GetExtensionPackageDefinitionsResponse());
            }
        }
    }

    /// <summary>The context of a request; the host's endpoint context too, over the same runtime.</summary>
    public class RequestContext : IEndpointContext
    {
        internal RequestContext(CommerceRuntime runtime)
        {
            this.Runtime = runtime;
        }

        public CommerceRuntime Runtime { get; private set; }

        public async Task<TResponse> ExecuteAsync<TResponse>(Request request) where TResponse : Response
        {
            return (TResponse)await this.Runtime.ExecuteAsync(request, this).ConfigureAwait(false);
        }

        public DeviceConfiguration GetDeviceConfiguration()
        {
            return this.Runtime.Configuration.DeviceConfiguration;
        }

        public ChannelConfiguration GetChannelConfiguration()
        {
            return this.Runtime.Configuration.ChannelConfiguration;
        }

        public DateTimeOffset GetNowInChannelTimeZone()
        {
            // This stub gives the host machine's local time, unlike the SDK, which gives the time
            // in the channel's configured time zone.
            return DateTimeOffset.Now;
        }
    }
}
